/*
 * Base for view models that subscribe to process-tagged events and accept only those whose process
 * name and group match their configured filters. Derived classes call GetDoesFilterMatch from
 * their event callbacks to decide whether to take a value.
 */
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;
using System;

namespace Belrador.MVVM.Modules.ApplicationStatus.ViewModels.Base
{
    public abstract class ProcessFilteredViewModelBase<TEvent, TEventArgs> : SubViewModelBase<TEvent, TEventArgs>
        where TEvent : PubSubEvent<TEventArgs>, new()
        where TEventArgs : EventArgs, new()
    {
        #region Constructors
        /// <summary>
        /// This constructor leaves UseFilter false, so every event passes the filter check.
        /// </summary>
        public ProcessFilteredViewModelBase(EventAggregator eventAggregator) : base(eventAggregator) { }

        public ProcessFilteredViewModelBase(EventAggregator eventAggregator,
                                            string processName,
                                            bool useProcessName,
                                            string processGroup = null,
                                            bool useProcessGroup = false) : base(eventAggregator, false)
        {
            ProcessNameFilter = processName;
            ProcessGroupFilter = processGroup;

            UseFilter = true;
            UseProcessNameFilter = useProcessName;
            UseProcessGroupFilter = useProcessGroup;

            // Subscribes only after the filters are assigned, because the base call passed false
            // to skip auto-subscribe. With background-thread delivery, an earlier subscription
            // could check events against filters that are not yet set.
            SubscribeToEventAggregator(ThreadOption.BackgroundThread);
        }
        #endregion

        #region Properties
        protected string ProcessGroupFilter { get; private set; }
        protected string ProcessNameFilter { get; private set; }
        protected bool UseFilter { get; private set; }
        protected bool UseProcessGroupFilter { get; private set; }
        protected bool UseProcessNameFilter { get; private set; }
        #endregion

        #region Method
        protected virtual bool GetDoesFilterMatch(string processName = null, string processGroup = null)
        {
            if(!UseFilter) return true;
            // Uses plain case-sensitive string comparison, and null equals null. For example, a
            // name filter of "Load" with the name check on rejects an event tagged "Save".
            if(UseProcessNameFilter && ProcessNameFilter != processName) return false;
            if(UseProcessGroupFilter && ProcessGroupFilter != processGroup) return false;

            return true;
        }
        #endregion
    }
}
