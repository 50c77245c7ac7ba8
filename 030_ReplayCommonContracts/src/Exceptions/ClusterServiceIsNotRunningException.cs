/*
 * Exception in the ReplayException family raised when a cluster service is not running. It offers
 * the usual four exception constructors.
 */
using System;

namespace Replay.Common.Contracts.Exceptions {
    [Serializable]
    public class ClusterServiceIsNotRunningException : ReplayException {
        public ClusterServiceIsNotRunningException(string message) : base(message) { }

        public ClusterServiceIsNotRunningException(string message, Exception innerException) : base(message, innerException) { }

        public ClusterServiceIsNotRunningException() { }

        /// <summary>
        /// Lets a [Serializable] instance be rebuilt when it is deserialized.
        /// </summary>
        protected ClusterServiceIsNotRunningException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }
}
