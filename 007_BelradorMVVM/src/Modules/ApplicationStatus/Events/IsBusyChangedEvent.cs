/*
 * Defines the bus message for whether a process is busy as a bool, sent with the process name and
 * optional group passed to ProcessFilteredEventArgsBase.
 */
using Belrador.MVVM.Modules.ApplicationStatus.Events.Base;
using Prism.Events;

namespace Belrador.MVVM.Modules.ApplicationStatus.Events
{
    public class IsBusyChangedEvent : PubSubEvent<IsBusyChangedEventArgs>
    { }

    public class IsBusyChangedEventArgs : ProcessFilteredEventArgsBase<bool>
    {
        #region Constructor
        public IsBusyChangedEventArgs() { }
        public IsBusyChangedEventArgs(bool value, string processName, string processGroup = null, string propertyName = null, object sender = null)
            : base(value, processName, processGroup, propertyName, sender) { }
        #endregion
    }
}
