/*
 * Holds the latest elapsed time from ElapsedChangedEvent payloads that pass the base class's
 * process-name and group filter. It exposes that value as a bindable TimeSpan.
 */
using System;
using Belrador.MVVM.Modules.ApplicationStatus.Events;
using Belrador.MVVM.Modules.ApplicationStatus.ViewModels.Base;
using Prism.Events;

namespace Belrador.MVVM.Modules.ApplicationStatus.ViewModels
{
    public class ElapsedViewModel : ProcessFilteredViewModelBase<ElapsedChangedEvent, ElapsedChangedEventArgs>
    {
        private TimeSpan _Elasped;

        public ElapsedViewModel() : base(null)
        {
        }

        public ElapsedViewModel(EventAggregator eventAggregator) : base(eventAggregator)
        {
        }

        public ElapsedViewModel(EventAggregator eventAggregator, string processName, bool useProcessName, string processGroup = null, bool useProcessGroup = false) : base(eventAggregator, processName, useProcessName, processGroup, useProcessGroup)
        {
        }

        public TimeSpan Elapsed
        {
            get
            {
                return _Elasped;
            }

            private set
            {
                SetProperty(ref _Elasped, value, nameof(Elapsed));
            }
        }

        /// <summary>
        /// Payloads whose Filter and ProcessGroup fail GetDoesFilterMatch are ignored. SetProperty
        /// raises Elapsed only when the new value differs from the old one.
        /// </summary>
        protected override void OnChangeCallBack(ElapsedChangedEventArgs e)
        {
            if (GetDoesFilterMatch(e.Filter, e.ProcessGroup)) Elapsed = e.Value;
        }
    }
}
