/*
 * Exception type derived from ReplayException with no extra fields or logic; the parameterless,
 * message, and message-plus-inner constructors each delegate straight to the base class.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.OperatingSystem
{
    [Serializable]
    public class InvalidNetworkAdapterSettingsException : ReplayException
    {
        public InvalidNetworkAdapterSettingsException()
        {
        }

        public InvalidNetworkAdapterSettingsException(string message)
            : base(message)
        {
        }

        public InvalidNetworkAdapterSettingsException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Called by the runtime serializer when the exception is read back, for example across a
        /// process boundary; removing it breaks deserialization.
        /// </summary>
        protected InvalidNetworkAdapterSettingsException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
