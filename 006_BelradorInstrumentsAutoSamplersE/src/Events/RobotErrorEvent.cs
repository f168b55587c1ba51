/*
 * Prism event that carries a robot error message as a string payload.
 */
namespace Belrador.Instruments.AutoSamplers.E7650.Events {
    using Belrador.MVVM.Events;
    using Prism.Events;

    public class RobotErrorEvent : PubSubEvent<RobotErrorEventArgs> { }

    public class RobotErrorEventArgs : GenericChangedEventArgs<string> {
        public RobotErrorEventArgs() { }
        /// <summary>
        /// Tags the payload with the name "RobotError".
        /// </summary>
        public RobotErrorEventArgs(string value, object sender = null) : base(value, "RobotError", sender) { }
    }
}
