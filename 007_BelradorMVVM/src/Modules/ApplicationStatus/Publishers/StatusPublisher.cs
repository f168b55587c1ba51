/*
 * Publishes a process's status text as a StatusChangedEvent tagged with the process filter and
 * group. It is the status channel used inside ProcessStatusPublisher.
 */
using Belrador.MVVM.Modules.ApplicationStatus.Events;
using Belrador.MVVM.Modules.ApplicationStatus.Publishers.Base;
using Prism.Events;

namespace Belrador.MVVM.Modules.ApplicationStatus.Publishers
{
    public sealed class StatusPublisher :
        ProcessFilteredPubBase<StatusChangedEvent,
                               StatusChangedEventArgs,
                               string>
    {
        #region Constructor
        public StatusPublisher(EventAggregator eventAggregator) : base(eventAggregator) { }

        public StatusPublisher(EventAggregator eventAggregator, string processName, string processGroup)
            : base(eventAggregator, processName, processGroup) { }
        #endregion

        #region Method
        #region Protected
        protected override StatusChangedEventArgs CreateEventArgs(string value,
                                                                  string filter,
                                                                  string propertyName = null,
                                                                  object sender = null)
        {
            // The args use the base's Filter and ProcessGroup, so a subscriber filtering on
            // process name compares its name with Filter. A null group matches only a null group
            // filter.
            return new StatusChangedEventArgs(value, Filter, ProcessGroup);
        }
        #endregion
        #endregion
    }
}
