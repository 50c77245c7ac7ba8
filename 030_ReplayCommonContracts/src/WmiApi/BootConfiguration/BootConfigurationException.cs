/*
 * Serializable exception for boot configuration failures. It derives directly from Exception
 * rather than from ReplayException, so catch blocks for ReplayException do not catch it.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.WmiApi.BootConfiguration
{
    [Serializable]
    public class BootConfigurationException : Exception
    {
        public BootConfigurationException()
        { }

        public BootConfigurationException(string message, Exception baseException)
            : base(message, baseException) {}

        public BootConfigurationException(string message) : base(message) {}

        protected BootConfigurationException(SerializationInfo serializationInfo, StreamingContext context)
            : base(serializationInfo, context)
        {
        }
    }
}
