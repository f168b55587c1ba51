/*
 * Defines the bus message for a process's elapsed time as a TimeSpan, sent along with the process
 * name and optional group passed to ProcessFilteredEventArgsBase.
 */
using Belrador.MVVM.Modules.ApplicationStatus.Events.Base;
using Prism.Events;
using System;

namespace Belrador.MVVM.Modules.ApplicationStatus.Events
{
    public class ElapsedChangedEvent : PubSubEvent<ElapsedChangedEventArgs>
    { }

    public class ElapsedChangedEventArgs : ProcessFilteredEventArgsBase<TimeSpan>
    {
        #region Constructor
        public ElapsedChangedEventArgs() { }
        public ElapsedChangedEventArgs(TimeSpan value, string processName, string processGroup = null, string propertyName = null, object sender = null)
            : base(value, processName, processGroup, propertyName, sender) { }
        #endregion
    }
}
