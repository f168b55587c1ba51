/*
 * Defines the bus message for a process's status text as a string, sent with the process name and
 * optional group passed to ProcessFilteredEventArgsBase.
 */
using Belrador.MVVM.Modules.ApplicationStatus.Events.Base;
using Prism.Events;

namespace Belrador.MVVM.Modules.ApplicationStatus.Events
{
    public class StatusChangedEvent : PubSubEvent<StatusChangedEventArgs>
    { }

    public class StatusChangedEventArgs : ProcessFilteredEventArgsBase<string>
    {
        #region Constructor
        public StatusChangedEventArgs() { }
        public StatusChangedEventArgs(string value, string processName, string processGroup = null, string propertyName = null, object sender = null)
            : base(value, processName, processGroup, propertyName, sender) { }
        #endregion
    }
}
