/*
 * Exception for deployment failures, built on ReplayException with the usual constructors,
 * including the protected deserialization one.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Authentication;
using Replay.Common.Contracts;

namespace Replay.Core.Contracts.PushInstall
{
    [Serializable]
    public class DeployException : ReplayException
    {
        public DeployException()
        {
        }

        public DeployException(string message) : base(message)
        {
        }

        public DeployException(string message, Exception ex) : base(message, ex)
        {
        }

        protected DeployException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
        }
    }
}
