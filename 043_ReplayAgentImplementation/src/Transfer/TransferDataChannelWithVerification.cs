/*
 * Sends volume data over a TCP transfer channel with each block preceded by a hash of its bytes,
 * so the receiving side can check what arrived. SendData either hashes a buffer the caller already
 * filled, or reads the requested range from the volume into a reusable buffer and pads any part
 * past the end of the volume with zeros. Both paths write the same frame: length, hash length,
 * hash, then data. The read buffer is kept across calls and released in Dispose.
 */
using System;
using System.Globalization;
using Replay.Common.Containers.Implementation.Buffers;
using Replay.Common.Contracts.Encryption;
using Replay.Common.Contracts.Hash;
using Replay.Common.Contracts.Storage;
using System.Net.Sockets;
using System.Threading.Tasks;
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Common.Contracts.Storage.Win32Api;

namespace Replay.Agent.Implementation.Transfer
{
    public class TransferDataChannelWithVerification : TransferDataChannel
    {
        private readonly IHashCalculator _hashCalculator;
        private IBuffer<byte> _dataBuffer;
        private bool _disposed;

        public TransferDataChannelWithVerification(TcpClient client, IHashCalculator hashCalculator, ICryptoCodec cryptoCodec)
            :base(client, false, cryptoCodec)
        {
            _hashCalculator = hashCalculator;
        }

        protected override void SendData(IVolume volume, ulong byteOffset, ulong byteLength, ulong volumeSize, AdHocBuffer<byte> dataToSend = null)
        {
            if (dataToSend != null)
            {
                // Only the first byteLength bytes are hashed and sent, so the supplied block may
                // be larger than the range.
                byte[] headerHash = _hashCalculator.ComputeHashForBuffer(dataToSend.Block, 0, (uint)byteLength);

                // Frame layout is a 4-byte payload length, a 4-byte hash length, the hash bytes,
                // then the payload; BitConverter writes the integers in the machine's byte order.
                SendBuffer(BitConverter.GetBytes((int) byteLength), 0, 4);
                SendBuffer(BitConverter.GetBytes(headerHash.Length), 0, 4);
                SendBuffer(headerHash, 0, (uint)headerHash.Length);

                SendBuffer(dataToSend.Block, 0, (uint)byteLength);
                return;
            }

            ulong readCapacity = volumeSize;
            ulong zerosLength = 0;

            if (byteOffset > readCapacity)
            {
                throw new ArgumentException(String.Format(CultureInfo.InvariantCulture, "The requested offset (0x{0:x}) is greater then volume raw capacity (0x{1:x})", byteOffset, readCapacity));
            }

            // Example: volumeSize 0x1000, byteOffset 0xF00, byteLength 0x200 gives zerosLength
            // 0x100, so 0x100 bytes are read from the volume and the last 0x100 are zero-filled.
            if ((byteOffset + byteLength) > readCapacity)
            {
                zerosLength = byteOffset + byteLength - readCapacity;
            }

            // The buffer only grows; a later, smaller request reuses it, and bytes past byteLength
            // are never hashed or sent.
            if (_dataBuffer == null || _dataBuffer.Length < byteLength)
            {
                if (_dataBuffer != null)
                {
                    _dataBuffer.Dispose();
                }
                _dataBuffer = new AdHocBuffer<byte>(new byte[byteLength]);
            }

            // Wait blocks until the continuation finishes; the continuation runs only if the read
            // succeeds, otherwise it is cancelled and Wait throws.
            volume.StartRead(_dataBuffer, 0, byteOffset, byteLength - zerosLength, null).ContinueWith(
            delegate(Task<NativeIOOp> task)
            {
                // The tail is cleared explicitly because the reused buffer may still hold bytes
                // from an earlier read.
                for (ulong i = byteLength - zerosLength; i < byteLength; i++)
                {
                    _dataBuffer.Block[i] = 0;
                }
                
                byte[] dataHash = _hashCalculator.ComputeHashForBuffer(_dataBuffer.Block, 0, (uint)byteLength);
                
                SendBuffer(BitConverter.GetBytes((int) byteLength), 0, 4);
                SendBuffer(BitConverter.GetBytes(dataHash.Length), 0, 4);
                SendBuffer(dataHash, 0, (uint)dataHash.Length);
                                
                SendBuffer(_dataBuffer.Block, 0, (uint)byteLength);

            }, TaskContinuationOptions.OnlyOnRanToCompletion).Wait();
        }

        /// <summary>
        /// The buffer is released once, guarded by _disposed, while the base class is asked to
        /// dispose on every call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            //This code added to correctly implement the disposable pattern.
            if (disposing && !_disposed)
            {
                if (_dataBuffer != null)
                {
                    _dataBuffer.Dispose();
                    _dataBuffer = null;
                }

                _disposed = true;
            }

            base.Dispose(disposing);
        }
    }
}
