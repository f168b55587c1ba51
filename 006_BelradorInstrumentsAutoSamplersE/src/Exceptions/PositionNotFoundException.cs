/*
 * Exception type used when a named position cannot be located, with the standard constructor set.
 */
namespace Belrador.Instruments.AutoSamplers.E7650.Exceptions {
    using System;
    using System.Runtime.Serialization;

    [Serializable()]
    public class PositionNotFoundException : Exception {
        public PositionNotFoundException() { }
        public PositionNotFoundException(string message) : base(message) { }
        public PositionNotFoundException(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// Required for the [Serializable] exception to be rebuilt from serialized data.
        /// </summary>
        protected PositionNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
