/*
 * Keeps the last error text from ErrorChangedEvent payloads that pass the process filter, plus a
 * visibility flag derived from that text.
 */
using Belrador.MVVM.Modules.ApplicationStatus.Events;
using Belrador.MVVM.Modules.ApplicationStatus.ViewModels.Base;
using Prism.Events;

namespace Belrador.MVVM.Modules.ApplicationStatus.ViewModels
{
    public class ErrorViewModel : ProcessFilteredViewModelBase<ErrorChangedEvent, ErrorChangedEventArgs>
    {
        private string _Error;

        public ErrorViewModel() : base(null)
        {
        }

        public ErrorViewModel(EventAggregator eventAggregator) : base(eventAggregator)
        {
        }

        public ErrorViewModel(EventAggregator eventAggregator, string processName, bool useProcessName, string processGroup = null, bool useProcessGroup = false) : base(eventAggregator, processName, useProcessName, processGroup, useProcessGroup)
        {
        }

        public string Error
        {
            get
            {
                return _Error;
            }

            private set
            {
                // IsErrorVisible is computed, so it is raised here only when Error actually
                // changes. For example, going from "" to "Timeout" raises both properties, and
                // setting "Timeout" again raises neither.
                if (SetProperty(ref _Error, value, nameof(Error))) OnPropertyChanged(nameof(IsErrorVisible));
            }
        }

        public bool IsErrorVisible
        {
            get
            {
                // Null, empty and whitespace-only text all count as no error.
                return !string.IsNullOrWhiteSpace(Error);
            }
        }

        protected override void OnChangeCallBack(ErrorChangedEventArgs e)
        {
            if (GetDoesFilterMatch(e.Filter, e.ProcessGroup)) Error = e.Value;
        }
    }
}
