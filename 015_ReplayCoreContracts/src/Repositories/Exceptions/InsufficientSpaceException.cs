/*
 * Reports that a repository lacks space. The parameterless constructor takes its message from the
 * localized resources. There is no message-only constructor, so a custom message needs the
 * overload that also takes an inner exception.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;
using Replay.Core.Contracts.Resources;

namespace Replay.Core.Contracts.Repositories.Exceptions
{
    [Serializable]
    public class InsufficientSpaceException : ReplayException
    {
        public InsufficientSpaceException() : base (CoreContractsLocalization.InsufficientRepositorySpace)
        {
        }

        public InsufficientSpaceException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected InsufficientSpaceException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
