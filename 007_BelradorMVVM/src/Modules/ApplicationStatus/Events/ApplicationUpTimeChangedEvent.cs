/*
 * Defines the Prism pub-sub event that carries the application's uptime as a TimeSpan. Its
 * argument type passes value, property name and sender on to the generic changed-args base.
 */
using Belrador.MVVM.Events;
using Prism.Events;
using System;

namespace Belrador.MVVM.Modules.ApplicationStatus.Events
{
    public class ApplicationUpTimeChangedEvent : PubSubEvent<ApplicationUpTimeChangedEventArgs>
    { }

    public class ApplicationUpTimeChangedEventArgs : GenericChangedEventArgs<TimeSpan>
    {
        #region Constructor
        public ApplicationUpTimeChangedEventArgs() { }
        public ApplicationUpTimeChangedEventArgs(TimeSpan value, string propertyName = null, object sender = null) : base(value, propertyName, sender) { }
        #endregion
    }
}
