/*
 * Publishes a process's error text as an ErrorChangedEvent, carrying the process filter and group
 * so that subscribers can tell which process reported it. ClearValue publishes null as the cleared
 * state.
 */
using Belrador.MVVM.Modules.ApplicationStatus.Events;
using Belrador.MVVM.Modules.ApplicationStatus.Publishers.Base;
using Prism.Events;

namespace Belrador.MVVM.Modules.ApplicationStatus.Publishers
{
    public sealed class ErrorPublisher :
        ProcessFilteredPubBase<ErrorChangedEvent,
                               ErrorChangedEventArgs,
                               string>
    {
        #region Constructor
        public ErrorPublisher(EventAggregator eventAggregator) : base(eventAggregator) { }

        /// <summary>
        /// processGroup is optional here, and when it is omitted ProcessGroup is null. A subscriber
        /// that checks the group then matches only if its own group filter is also null.
        /// </summary>
        public ErrorPublisher(EventAggregator eventAggregator, string processName, string processGroup = null)
            : base(eventAggregator, processName, processGroup) { }
        #endregion

        #region Method
        #region Protected
        protected override ErrorChangedEventArgs CreateEventArgs(string value,
                                                                 string filter,
                                                                 string propertyName = null,
                                                                 object sender = null)
        {
            return new ErrorChangedEventArgs(value, Filter, ProcessGroup);
        }
        #endregion
        #endregion
    }
}
