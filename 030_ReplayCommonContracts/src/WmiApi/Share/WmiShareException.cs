/*
 * Serializable exception for share operations, derived from ReplayException. Its four constructors
 * only forward a message, an inner exception or serialization data to the base, and it adds no
 * state.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.WmiApi.Share
{
    [Serializable]
    public class WmiShareException : ReplayException
    {
        public WmiShareException()
        {
        }

        public WmiShareException(String message)
            : base(message)
        {
        }

        public WmiShareException(String message, Exception exception)
            : base(message, exception)
        {
        }

        protected WmiShareException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
