/*
 * A serializable exception with no extra data, raised under this name when a virtual network
 * adapter cannot be created.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;
using Replay.Core.Contracts.Resources;

namespace Replay.Core.Contracts.Export
{
    [Serializable]
    public class UnableToCreateVirtualNetworkAdapterException : ReplayException
    {
        public UnableToCreateVirtualNetworkAdapterException(string message)
            : base(message)
        { }

        public UnableToCreateVirtualNetworkAdapterException(string message, Exception innerException)
            : base(message, innerException)
        { }

        public UnableToCreateVirtualNetworkAdapterException()
        { }

        /// <summary>
        /// Restores only the base fields, because nothing else is serialized.
        /// </summary>
        protected UnableToCreateVirtualNetworkAdapterException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }
}
