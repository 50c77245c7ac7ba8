/*
 * Serializable ReplayException subtype for content that already exists in a repository; it adds no
 * state, and each constructor passes its arguments straight to the base.
 */
using System;
using Replay.Common.Contracts;

namespace Replay.Core.Contracts.O3E.Phantom
{
    [Serializable]
    public class O3ERepositoryCoreContentExistException : ReplayException
    {
        
        public O3ERepositoryCoreContentExistException()
        {
        }

        public O3ERepositoryCoreContentExistException( String message )
            : base(message)
        {
        }
        
        public O3ERepositoryCoreContentExistException( String message, Exception innerException )
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Deserialization constructor for the [Serializable] exception pattern; it is protected so
        /// derived exceptions can chain to it.
        /// </summary>
        protected O3ERepositoryCoreContentExistException( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
            : base(info, context)
        {
        }
    }
}
