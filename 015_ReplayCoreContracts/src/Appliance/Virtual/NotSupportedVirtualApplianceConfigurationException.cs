/*
 * Exception type for virtual appliance configurations, derived from ReplayException. Its
 * constructors cover the usual exception forms plus one that formats its message.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;
using Replay.Core.Contracts.Resources;

namespace Replay.Core.Contracts.Appliance.Virtual
{
    [Serializable]
    public class NotSupportedVirtualApplianceConfigurationException : ReplayException
    {
        /// <summary>
        /// This form and the inner-exception-only form fall back to a fixed message from
        /// CoreContractsLocalization.
        /// </summary>
        public NotSupportedVirtualApplianceConfigurationException()
            : base(CoreContractsLocalization.AgentIsOffline) { }

        public NotSupportedVirtualApplianceConfigurationException(string message)
            : base(message) { }

        public NotSupportedVirtualApplianceConfigurationException(string message, Exception innerException)
            : base(message, innerException) { }

        public NotSupportedVirtualApplianceConfigurationException(Exception innerException)
            : base(CoreContractsLocalization.AgentIsOffline, innerException) { }

        /// <summary>
        /// Formats with CoreContractsLocalization.Culture: formatMessage "Disk {0} missing" with
        /// args 2 gives "Disk 2 missing". A placeholder beyond the supplied args throws
        /// FormatException.
        /// </summary>
        public NotSupportedVirtualApplianceConfigurationException(Exception innerException, string formatMessage, params object[] args)
            : base(string.Format(CoreContractsLocalization.Culture, formatMessage, args), innerException) { }

        protected NotSupportedVirtualApplianceConfigurationException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }
}
