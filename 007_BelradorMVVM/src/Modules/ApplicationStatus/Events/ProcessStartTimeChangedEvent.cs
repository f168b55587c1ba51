/*
 * Defines the bus message for a process's start time, sent with the process name and optional
 * group passed to ProcessFilteredEventArgsBase; the nullable DateTime lets a message carry no
 * time.
 */
using Belrador.MVVM.Modules.ApplicationStatus.Events.Base;
using Prism.Events;
using System;

namespace Belrador.MVVM.Modules.ApplicationStatus.Events
{
    public class ProcessStartTimeChangedEvent : PubSubEvent<ProcessStartTimeChangedEventArgs>
    { }

    public class ProcessStartTimeChangedEventArgs : ProcessFilteredEventArgsBase<DateTime?>
    {
        #region Constructor
        public ProcessStartTimeChangedEventArgs() { }
        public ProcessStartTimeChangedEventArgs(DateTime? value, string processName, string processGroup = null, string propertyName = null, object sender = null)
            : base(value, processName, processGroup, propertyName, sender) { }
        #endregion
    }
}
