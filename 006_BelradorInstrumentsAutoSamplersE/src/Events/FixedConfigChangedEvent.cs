/*
 * Declares three Prism pub/sub events that all carry a single bool through
 * IsFixedEnabledEventArgs, published and subscribed via an event aggregator.
 */
namespace Belrador.Instruments.AutoSamplers.E7650.Events {
    using Belrador.MVVM.Events;
    using Prism.Events;

    public class IsFixedCEnabledEvent : PubSubEvent<IsFixedEnabledEventArgs> { }

    public class IsFixedDEnabledEvent : PubSubEvent<IsFixedEnabledEventArgs> { }

    public class FixedConfigChangedEvent : PubSubEvent<IsFixedEnabledEventArgs> { }

    public class IsFixedEnabledEventArgs : GenericChangedEventArgs<bool> {
        public IsFixedEnabledEventArgs() { }
        /// <summary>
        /// The bool goes to the generic base; the parameterless form leaves the value to the base's
        /// default.
        /// </summary>
        public IsFixedEnabledEventArgs(bool value) : base(value) { }
    }
}
