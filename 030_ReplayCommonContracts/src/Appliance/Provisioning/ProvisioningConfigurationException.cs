using Replay.Common.Contracts.Appliance.Provisioning;
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Appliance.Provisioning
{
    /// <summary>
    ///     Represents an abstract exception thrown during 
    ///     provisioning configuration management.
    /// </summary>
    [Serializable]
    public class ProvisioningConfigurationException : ReplayException
    {
        #region .   Constructors    .
        /// <summary>
        ///     Initializes a new instance of the
        ///     <see cref="ProvisioningConfigurationException"/> class.
        /// </summary>
        public ProvisioningConfigurationException()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the
        ///     <see cref="ProvisioningConfigurationException"/> class.
        /// </summary>
        public ProvisioningConfigurationException(string message, Exception baseException)
            : base(message, baseException)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the
        ///     <see cref="ProvisioningConfigurationException"/> class.
        /// </summary>
        public ProvisioningConfigurationException(string message)
            : base(message)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the
        ///     <see cref="ProvisioningConfigurationException"/> class.
        /// </summary>
        protected ProvisioningConfigurationException(SerializationInfo serializationInfo, StreamingContext context)
            : base(serializationInfo, context)
        {
        }
        #endregion
        
    }
}
