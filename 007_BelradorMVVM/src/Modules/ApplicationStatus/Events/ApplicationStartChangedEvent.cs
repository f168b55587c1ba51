/*
 * Defines the bus message for the application's start time, whose args carry a DateTime under the
 * fixed property name ApplicationStart and no filter.
 */
using Belrador.MVVM.Events;
using Prism.Events;
using System;

namespace Belrador.MVVM.Modules.ApplicationStatus.Events
{
    public class ApplicationStartChangedEvent : PubSubEvent<ApplicationStartChangedEventArgs>
    { }

    public class ApplicationStartChangedEventArgs : GenericChangedEventArgs<DateTime>
    {
        #region Constructor
        public ApplicationStartChangedEventArgs() { }
        public ApplicationStartChangedEventArgs(DateTime value, object sender = null) : base(value, "ApplicationStart", sender) { }
        #endregion
    }
}
