/*
 * Publishes when a process started as a ProcessStartTimeChangedEvent tagged with the process
 * filter and group. The value is a nullable DateTime, so ClearValue publishes null, and
 * subscribers such as ProcessStartTimeViewModel reset their stored time to null.
 */
using Belrador.MVVM.Modules.ApplicationStatus.Events;
using Belrador.MVVM.Modules.ApplicationStatus.Publishers.Base;
using Prism.Events;
using System;

namespace Belrador.MVVM.Modules.ApplicationStatus.Publishers
{
    public sealed class ProcessStartTimePublisher :
        ProcessFilteredPubBase<ProcessStartTimeChangedEvent,
                               ProcessStartTimeChangedEventArgs,
                               DateTime?>
    {
        #region Constructor
        public ProcessStartTimePublisher(EventAggregator eventAggregator) : base(eventAggregator) { }
        public ProcessStartTimePublisher(EventAggregator eventAggregator, string processName, string processGroup)
            : base(eventAggregator, processName, processGroup) { }
        #endregion

        #region Method
        #region Protected
        protected override ProcessStartTimeChangedEventArgs CreateEventArgs(DateTime? value, string filter,
                                                                            string propertyName = null, object sender = null)
        {
            // Built from the base's Filter and ProcessGroup so that ProcessStartTimeViewModel can
            // match the event against its configured process name and group.
            return new ProcessStartTimeChangedEventArgs(value, Filter, ProcessGroup);
        }
        #endregion
        #endregion
    }
}
