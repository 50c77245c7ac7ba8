/*
 * Exception in the ReplayException family for a failed mapping between a network path and a local
 * path. It offers the usual four exception constructors.
 */
using System;

namespace Replay.Common.Contracts.Exceptions {
    [Serializable]
    public class NetworkLocalPathMappingFailedException : ReplayException {
        public NetworkLocalPathMappingFailedException(string message) : base(message) { }

        public NetworkLocalPathMappingFailedException(string message, Exception innerException) : base(message, innerException) { }

        public NetworkLocalPathMappingFailedException() { }

        /// <summary>
        /// Lets a [Serializable] instance be rebuilt when it is deserialized.
        /// </summary>
        protected NetworkLocalPathMappingFailedException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }
}
