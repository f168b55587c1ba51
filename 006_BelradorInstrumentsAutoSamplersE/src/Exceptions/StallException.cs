/*
 * Exception type signalling a stall, with the standard constructor set.
 */
namespace Belrador.Instruments.AutoSamplers.E7650.Exceptions {
    using System;
    using System.Runtime.Serialization;

    [Serializable()]
    public class StallException : Exception {
        public StallException() { }
        public StallException(string message) : base(message) { }
        public StallException(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// Required for the [Serializable] exception to be rebuilt from serialized data.
        /// </summary>
        protected StallException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
