/*
 * ReplayException for a failed service initialization that carries recommendation text alongside
 * the message and inner exception.
 */
using System;
using System.Runtime.Serialization;

using Replay.Common.Contracts;

namespace Replay.Core.Contracts.Diagnostics
{
    [Serializable]
    public class ServiceInitializationFailedException : ReplayException
    {
        public ServiceInitializationFailedException(string message, Exception innerException, string recommendations)
                : base(message, innerException)
        {
            Recommendations = recommendations;
        }

        #region Serialization

        /// <summary>
        /// Needed for binary serialization of the exception; it passes straight to the base
        /// constructor.
        /// </summary>
        protected ServiceInitializationFailedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion

        /// <summary>
        /// Set only by the public constructor.
        /// </summary>
        public string Recommendations { get; private set; }
    }
}
