using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Appliance
{
    /// <summary>
    ///     Represents an abstract exception thrown during 
    ///     appliance configurations management.
    /// </summary>
    [Serializable]
    public class ApplianceConfigurationException : ReplayException
    {
        #region .   Constructors    .
        /// <summary>
        ///     Initializes a new instance of the
        ///     <see cref="ApplianceConfigurationException"/> class.
        /// </summary>
        public ApplianceConfigurationException()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the
        ///     <see cref="ApplianceConfigurationException"/> class.
        /// </summary>
        public ApplianceConfigurationException(string message, Exception baseException)
            : base(message, baseException)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the
        ///     <see cref="ApplianceConfigurationException"/> class.
        /// </summary>
        public ApplianceConfigurationException(string message)
            : base(message)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the
        ///     <see cref="ApplianceConfigurationException"/> class.
        /// </summary>
        protected ApplianceConfigurationException(SerializationInfo serializationInfo, StreamingContext context)
            : base(serializationInfo, context)
        {
        }
        #endregion
        
    }
}
