using System;
using Replay.Common.Containers.Contracts.Buffers;

namespace Replay.Agent.Implementation.Rollback
{
    /// <summary>
    /// A block of data and its target byte offset; the block owns Data and releases it on Dispose.
    /// </summary>
    public class WriteBlock : IDisposable
    {
        public WriteBlock(IBuffer<byte> data, ulong dataLength, ulong destinationOffset)
        {
            Data = data;
            DataLength = dataLength;
            DestinationOffset = destinationOffset;
        }

        /// <summary>
        /// Written data
        /// </summary>
        public IBuffer<byte> Data { get; private set; }

        /// <summary>
        /// Block'd data length in bytes
        /// </summary>
        public ulong DataLength { get; private set; }

        /// <summary>
        /// Block destination byte offset
        /// </summary>
        public ulong DestinationOffset { get; private set; }

        /// <summary>
        /// Dispose the block data
        /// </summary>
        public void Dispose()
        {
            if (Data != null)
            {
                Data.Dispose();
                // Setting Data to null makes repeated Dispose calls harmless.
                Data = null;
            }
        }
    }
}
