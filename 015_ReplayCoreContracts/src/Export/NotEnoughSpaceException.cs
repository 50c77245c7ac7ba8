using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;

namespace Replay.Core.Contracts.Export
{
    /// <summary>
    /// Specified exception that is thrown when there is not enough space on destination drive.
    /// </summary>
    [Serializable]
    public class NotEnoughSpaceException : ReplayException
    {
        public NotEnoughSpaceException(string message)
            : base(message)
        {
        }

        public NotEnoughSpaceException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public NotEnoughSpaceException()
        {
        }

        protected NotEnoughSpaceException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
