/*
 * Gives bindable models an optional Prism event aggregator, supplied through the constructor or
 * later through SetEventAggregator, and readable only by derived classes.
 */
using Prism.Events;
using Prism.Mvvm;

namespace Belrador.MVVM.Models.Base
{
    public abstract class EventAggregatorBindableBase : BindableBase
    {
        #region Constructor Methods
        public EventAggregatorBindableBase() { }
        public EventAggregatorBindableBase(EventAggregator eventAggregator) : this()
        {
            EventAggregator = eventAggregator;
        }
        #endregion

        #region Properties

        // Not publically settable or directly accessible.
        protected EventAggregator EventAggregator { get; private set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Also accepts null, which is how GenericPubBindableBase detaches the aggregator on
        /// disposal so that later raises publish nothing.
        /// </summary>
        protected void SetEventAggregator(EventAggregator eventAggregator)
        {
            EventAggregator = eventAggregator;
        }

        #endregion Methods
    }
}
