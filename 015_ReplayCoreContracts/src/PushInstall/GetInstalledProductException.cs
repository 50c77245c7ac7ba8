/*
 * Exception type named for failures to get the installed product. It is built on ReplayException
 * with the usual four constructors.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;

namespace Replay.Core.Contracts.PushInstall
{
    [Serializable]
    public class GetInstalledProductException : ReplayException
    {
        public GetInstalledProductException()
        {
        }

        public GetInstalledProductException(string message) : base(message)
        {
        }

        public GetInstalledProductException(string message, Exception ex) : base(message, ex)
        {
        }

        protected GetInstalledProductException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
        }
    }
}
