/*
 * Base for models that only publish: RaiseEvent hands an argument object to the single TEvent
 * instance that the aggregator keeps, and that instance delivers it to the event's subscribers.
 */
using Prism.Events;

namespace Belrador.MVVM.Models.Base
{
    /// <summary>
    /// A PubBindableBase is a specialized BindableBase that only implements publish semantics on the
    /// message bus.  It will publish a PubSubEvent Class on the message bus whenever RaiseEvent() is 
    /// called.
    /// </summary>
    public abstract class PubBindableBase<TEvent, TEventArgs> : EventAggregatorBindableBase
               where TEvent : PubSubEvent<TEventArgs>, new()
               where TEventArgs : System.EventArgs, new()
    {
        public PubBindableBase(EventAggregator eventAggregator):base (eventAggregator)
        {
           
        }

      
        protected void RaiseEvent(TEventArgs args)
        {
            // With no aggregator, as after GenericPubBindableBase is disposed, the call publishes
            // nothing and raises no error.
            bool raiseEvent = this.EventAggregator != null;

            if(raiseEvent)
            {
                // Get the event type specified and publish
                var eventToPublish = EventAggregator.GetEvent<TEvent>();
                eventToPublish.Publish(args);
            }
        }
    }
}
