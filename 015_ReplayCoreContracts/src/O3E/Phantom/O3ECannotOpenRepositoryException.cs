/*
 * Defines a serializable ReplayException subtype for a repository that cannot be opened; it adds
 * no state, and each constructor only calls the matching base constructor.
 */
using System;
using Replay.Common.Contracts;

namespace Replay.Core.Contracts.O3E.Phantom
{
    [Serializable]
    public class O3ECannotOpenRepositoryException : ReplayException
    {
        public O3ECannotOpenRepositoryException()
        {
        }

        public O3ECannotOpenRepositoryException(string message) : base(message)
        {
        }

        public O3ECannotOpenRepositoryException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Deserialization constructor for the [Serializable] exception pattern; the base class
        /// restores all state.
        /// </summary>
        protected O3ECannotOpenRepositoryException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
