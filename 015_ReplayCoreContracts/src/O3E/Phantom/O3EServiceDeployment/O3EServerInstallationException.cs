using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;

namespace Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment
{
    /// <summary>
    /// O3E Server installation exceptions
    /// </summary>
    [Serializable]
    public class O3EServerInstallationException : ReplayException
    {
        #region Constructors

        /// <summary>Initializes a new instance of the Replay.Core.Contracts.O3E.O3EServiceDeployment.O3EServerInstallationException class.     </summary>
        ///
        /// <remarks>This ctor is required by framework.     </remarks>
        public O3EServerInstallationException()
        {
        }

        /// <summary>Initializes a new instance of the Replay.Core.Contracts.O3E.O3EServiceDeployment.O3EServerInstallationException class.     </summary>
        ///
        /// <remarks>This ctor is required by framework.     </remarks>
        public O3EServerInstallationException(string message) : base(message)
        {
        }

        /// <summary>Initializes a new instance of the Replay.Core.Contracts.O3E.O3EServiceDeployment.O3EServerInstallationException class.     </summary>
        ///
        /// <remarks>This ctor is required by framework.     </remarks>
        public O3EServerInstallationException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="O3EServerInstallationException"/> class.
        /// </summary>
        /// <param name="info">
        /// The <see cref="System.Runtime.Serialization.SerializationInfo"/>
        /// that holds the serialized object data about the
        /// exception being thrown.
        /// </param>
        /// <param name="context">
        /// The <see cref="System.Runtime.Serialization.StreamingContext"/>
        /// that contains contextual information about the source or destination.
        /// </param>
        protected O3EServerInstallationException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
        }

        #endregion
    }
}
