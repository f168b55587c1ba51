/*
 * Keeps the last status text from StatusChangedEvent payloads that pass the process filter.
 */
using Belrador.MVVM.Modules.ApplicationStatus.Events;
using Belrador.MVVM.Modules.ApplicationStatus.ViewModels.Base;
using Prism.Events;

namespace Belrador.MVVM.Modules.ApplicationStatus.ViewModels
{
    public class StatusViewModel : ProcessFilteredViewModelBase<StatusChangedEvent, StatusChangedEventArgs>
    {
        private string _Status;

        /// <summary>
        /// This is the only constructor that gives Status a starting value. The others leave it
        /// null until a matching event arrives.
        /// </summary>
        public StatusViewModel() : base(null)
        {
            Status = "Design Time";
        }

        public StatusViewModel(EventAggregator eventAggregator) : base(eventAggregator)
        {
        }

        public StatusViewModel(EventAggregator eventAggregator, string processName, bool useProcessName, string processGroup = null, bool useProcessGroup = false) : base(eventAggregator, processName, useProcessName, processGroup, useProcessGroup)
        {
        }

        public string Status
        {
            get
            {
                return _Status;
            }

            private set
            {
                SetProperty(ref _Status, value, nameof(Status));
            }
        }

        /// <summary>
        /// Payloads that fail the filter are dropped, and SetProperty raises Status only on a real
        /// change.
        /// </summary>
        protected override void OnChangeCallBack(StatusChangedEventArgs e)
        {
            if (GetDoesFilterMatch(e.Filter, e.ProcessGroup)) Status = e.Value;
        }
    }
}
