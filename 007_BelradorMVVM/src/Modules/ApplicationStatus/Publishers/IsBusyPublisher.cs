/*
 * Publishes whether a process is busy as an IsBusyChangedEvent tagged with the process filter and
 * group. Because the value is a bool, ClearValue publishes false.
 */
using Belrador.MVVM.Modules.ApplicationStatus.Events;
using Belrador.MVVM.Modules.ApplicationStatus.Publishers.Base;
using Prism.Events;

namespace Belrador.MVVM.Modules.ApplicationStatus.Publishers
{
    public sealed class IsBusyPublisher :
        ProcessFilteredPubBase<IsBusyChangedEvent,
                               IsBusyChangedEventArgs,
                               bool>
    {
        #region Constructor
        public IsBusyPublisher(EventAggregator eventAggregator) : base(eventAggregator) { }
        public IsBusyPublisher(EventAggregator eventAggregator, string processName, string processGroup)
            : base(eventAggregator, processName, processGroup) { }
        #endregion

        #region Method
        #region Protected
        protected override IsBusyChangedEventArgs CreateEventArgs(bool value, string filter,
                                                                  string propertyName = null, object sender = null)
        {
            // The args carry the base's Filter and ProcessGroup, which are the values
            // ProcessFilteredViewModelBase subscribers compare with their own filters.
            return new IsBusyChangedEventArgs(value, Filter, ProcessGroup);
        }
        #endregion
        #endregion
    }
}
