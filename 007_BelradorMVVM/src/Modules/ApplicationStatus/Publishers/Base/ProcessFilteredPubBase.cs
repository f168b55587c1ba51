/*
 * Shared base for publishers whose events are tagged with a process name and group so that
 * subscribers can filter them. It keeps the last value and publishes through the generic base
 * after each change or clear. Building the concrete event arguments is left to subclasses.
 */
using Belrador.MVVM.Events;
using Belrador.MVVM.Models.Base;
using Belrador.MVVM.Modules.ApplicationStatus.Events.Base;
using Prism.Events;

namespace Belrador.MVVM.Modules.ApplicationStatus.Publishers.Base
{
    public abstract class ProcessFilteredPubBase<TEvent, TEventArgs, TValue> : GenericPubBindableBase<TEvent, TEventArgs, TValue, string>
        where TEvent : PubSubEvent<TEventArgs>, new()
        where TEventArgs : ProcessFilteredEventArgsBase<TValue>, IPropertyChangedEventArgs, new()
    {
        #region Private Fields
        private TValue _Value;
        #endregion

        #region Constructor
        /// <summary>
        /// With this constructor no process group is given, so ProcessGroup stays null.
        /// </summary>
        public ProcessFilteredPubBase(EventAggregator eventAggregator) : base(eventAggregator) { }

        public ProcessFilteredPubBase(EventAggregator eventAggregator, string processName, string processGroup) : base(eventAggregator, processName)
        {
            ProcessGroup = processGroup;
        }
        #endregion

        #region Properties
        public TValue Value { get { return _Value; } }
        protected string ProcessGroup { get; private set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// Publishes unconditionally, even when the value was already the default: null for
        /// strings, zero for TimeSpan, false for bool.
        /// </summary>
        public virtual void ClearValue()
        {
            TValue value = default(TValue);
            _Value = value;

            RaiseOnPropertyChanged(value);
        }

        public virtual bool SetValue(TValue value)
        {
            // Only a real change publishes, and the returned flag tells the caller whether it did.
            bool hasChanged = SetProperty(ref _Value, value);
            if(hasChanged) RaiseOnPropertyChanged(value);

            return hasChanged;
        }
        #endregion
    }
}
