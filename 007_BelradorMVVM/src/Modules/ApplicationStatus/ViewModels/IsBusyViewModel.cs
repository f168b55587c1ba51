/*
 * Tracks a single busy flag: IsBusyChangedEventArgs come in through the process-filtered base
 * class, and their Value is copied into IsBusy only when the event's filter and process group
 * match this instance.
 */
using System;
using Belrador.MVVM.Modules.ApplicationStatus.Events;
using Prism.Events;
using Belrador.MVVM.Modules.ApplicationStatus.ViewModels.Base;

namespace Belrador.MVVM.Modules.ApplicationStatus.ViewModels
{
    public class IsBusyViewModel
        : ProcessFilteredViewModelBase<IsBusyChangedEvent, IsBusyChangedEventArgs>
    {
        private bool _IsBusy;

        /// <summary>
        /// Chains to the aggregator constructor with a null aggregator.
        /// </summary>
        public IsBusyViewModel()
            :this(null)
        {

        }

        public IsBusyViewModel(EventAggregator eventAggregator)
            : base(eventAggregator)
        {
        }

        public IsBusyViewModel(EventAggregator eventAggregator, String processName, Boolean useProcessName, String processGroup = null, Boolean useProcessGroup = false)
            : base(eventAggregator, processName, useProcessName, processGroup, useProcessGroup)
        {
        }

        public Boolean IsBusy
        {
            get
            {
                return _IsBusy;
            }

            private set
            {
                SetProperty(ref _IsBusy, value, "IsBusy");
            }
        }

        protected override void OnChangeCallBack(IsBusyChangedEventArgs e)
        {
            // Events whose filter or group do not match leave IsBusy unchanged; SetProperty raises
            // the change notification for bindings.
            if(GetDoesFilterMatch(e.Filter, e.ProcessGroup))
                this.IsBusy = e.Value;
        }
    }
}
