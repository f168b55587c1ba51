/*
 * View model that shows a process start time, taking values from ProcessStartTimeChangedEvent only
 * when the event's filter and group pass GetDoesFilterMatch. It offers three setups: a
 * parameterless one with the current time, an unfiltered one, and one filtered by process name and
 * optionally by group.
 */
using Belrador.MVVM.Modules.ApplicationStatus.Events;
using Belrador.MVVM.Modules.ApplicationStatus.ViewModels.Base;
using Prism.Events;
using System;

namespace Belrador.MVVM.Modules.ApplicationStatus.ViewModels
{
    public class ProcessStartTimeViewModel :
        ProcessFilteredViewModelBase<ProcessStartTimeChangedEvent,
                                     ProcessStartTimeChangedEventArgs>
    {
        #region Private Fields
        private DateTime? _ProcessStartTime;
        #endregion

        #region Constructors
        public ProcessStartTimeViewModel() : base(null)
        {
            ProcessStartTime = DateTime.Now;
        }

        /// <summary>
        /// No filters are set here, so start times from every process are accepted and each event
        /// overwrites the last.
        /// </summary>
        public ProcessStartTimeViewModel(EventAggregator eventAggregator) : base(eventAggregator)
        {
        }

        public ProcessStartTimeViewModel(EventAggregator eventAggregator,
                                         string processName,
                                         bool useProcessName,
                                         string processGroup = null,
                                         bool useProcessGroup = false) : base(eventAggregator, processName, useProcessName, processGroup, useProcessGroup)
        {
        }
        #endregion

        #region Properties
        public DateTime? ProcessStartTime
        {
            get { return _ProcessStartTime; }
            private set { SetProperty(ref _ProcessStartTime, value); }
        }
        #endregion

        #region Method
        #region Protected

        protected override void OnChangeCallBack(ProcessStartTimeChangedEventArgs e)
        {
            // e.Filter is compared as the process name. A null Value from a cleared publisher is
            // stored as well, which resets the display.
            if(GetDoesFilterMatch(e.Filter, e.ProcessGroup)) ProcessStartTime = e.Value;
        }
        #endregion
        #endregion
    }
}
