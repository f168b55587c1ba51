/*
 * Prism event announcing a new oven type selection, carrying the OvenTypes value in generic
 * changed-event args.
 */
namespace Belrador.Instruments.AutoSamplers.E7650.Events {
    using Belrador.Instruments.AutoSamplers.E7650.Enums;
    using Belrador.MVVM.Events;
    using Prism.Events;

    public class OvenTypeChangedEvent : PubSubEvent<OvenTypeChangedEventArgs> { }

    public class OvenTypeChangedEventArgs : GenericChangedEventArgs<OvenTypes> {
        public OvenTypeChangedEventArgs() { }
        /// <summary>
        /// Tags the payload with the fixed name "OvenType"; sender is optional and defaults to
        /// null.
        /// </summary>
        public OvenTypeChangedEventArgs(OvenTypes value, object sender = null) : base(value, "OvenType", sender) { }
    }
}
