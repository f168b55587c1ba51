/*
 * Gives plain (non-bindable) classes an event aggregator, supplied through the constructor and
 * readable and replaceable by derived classes.
 */
using Prism.Events;

namespace Belrador.MVVM.Models.Base
{
    public abstract class EventAggregatorBase
    {
        public EventAggregatorBase(EventAggregator eventAggregator)
        {
            EventAggregator = eventAggregator;
        }

        protected EventAggregator EventAggregator { get; set; }
    }
}
