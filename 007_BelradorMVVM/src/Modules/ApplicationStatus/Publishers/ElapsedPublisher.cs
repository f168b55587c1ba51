/*
 * Publishes a process's elapsed time as an ElapsedChangedEvent. The event is tagged with the
 * process filter and group so that subscribing view models can pick out their own process.
 */
using Belrador.MVVM.Modules.ApplicationStatus.Events;
using Belrador.MVVM.Modules.ApplicationStatus.Publishers.Base;
using Prism.Events;
using System;

namespace Belrador.MVVM.Modules.ApplicationStatus.Publishers
{
    public sealed class ElapsedPublisher :
        ProcessFilteredPubBase<ElapsedChangedEvent,
                               ElapsedChangedEventArgs,
                               TimeSpan>
    {
        #region Constructor
        public ElapsedPublisher(EventAggregator eventAggregator) : base(eventAggregator) { }
        public ElapsedPublisher(EventAggregator eventAggregator, string processName, string processGroup)
            : base(eventAggregator, processName, processGroup) { }
        #endregion

        #region Method
        #region Protected
        protected override ElapsedChangedEventArgs CreateEventArgs(TimeSpan value, string filter,
                                                                   string propertyName = null, object sender = null)
        {
            // The args are built from the base's Filter property and ProcessGroup rather than from
            // the filter argument. Subscribers compare these values with their configured name and
            // group.
            return new ElapsedChangedEventArgs(value, Filter, ProcessGroup);
        }
        #endregion
        #endregion
    }
}
