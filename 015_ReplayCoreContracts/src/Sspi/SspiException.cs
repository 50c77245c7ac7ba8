namespace Replay.Core.Contracts.Sspi
{
    using System;
    using System.Runtime.Serialization;
    using Replay.Common.Contracts;
    using Replay.Core.Contracts.Resources;

    /// <summary>
    /// Indicates that a Security Support Provider Interface-based (SSPI-based) authentication exception occurred.
    /// This exception class have the same explanation as System.Net.ProtocolViolationException.
    /// </summary>
    [Serializable]
    public class SspiException : ReplayException
    {
        /// <summary>Initializes a new instance of the <see cref="SspiException" /> class.</summary>
        /// <param name="innerException">The inner exception.</param>
        public SspiException(Exception innerException)
            : base(CoreContractsLocalization.AuthenticationFailure, innerException)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="SspiException" /> class with serialized data.</summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo" /> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="T:System.Runtime.Serialization.StreamingContext" /> that contains contextual information about the source or destination.</param>
        /// <exception cref="T:System.ArgumentNullException">The <paramref name="info" />parameter is null.</exception>
        /// <exception cref="T:System.Runtime.Serialization.SerializationException">The class name is null or <see cref="P:System.Exception.HResult" /> is zero (0).</exception>
        protected SspiException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
