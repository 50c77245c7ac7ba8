/*
 * Serializable ReplayException subtype for an authentication failure involving a repository core;
 * it adds no state, and each constructor passes its arguments straight to the base.
 */
using System;
using Replay.Common.Contracts;

namespace Replay.Core.Contracts.O3E.Phantom
{
    [Serializable]
    public class O3ERepositoryCoreAuthenticationException : ReplayException
    {
        
        public O3ERepositoryCoreAuthenticationException()
        {
        }
        
        public O3ERepositoryCoreAuthenticationException( String message )
            : base(message)
        {
        }
        
        public O3ERepositoryCoreAuthenticationException( String message, Exception innerException )
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Deserialization constructor for the [Serializable] exception pattern; it is protected so
        /// derived exceptions can chain to it.
        /// </summary>
        protected O3ERepositoryCoreAuthenticationException( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
            : base(info, context)
        {
        }
    }
}
