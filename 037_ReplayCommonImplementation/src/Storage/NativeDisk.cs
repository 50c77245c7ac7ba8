using System;
using System.IO;
using System.Threading.Tasks;
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Common.Containers.Implementation.Buffers;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Storage.Win32Api;
using Replay.Common.Contracts.Win32Api;

namespace Replay.Common.Implementation.Storage
{
    /// <summary>
    /// A disk read through a native reader, which the disk owns and disposes.
    /// </summary>
    public class NativeDisk : IDisk
    {
        private INativeIOReader _reader;

        public NativeDisk(INativeIOReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            _reader = reader;
        }

        public Task<NativeIOOp> StartRead(IBuffer<byte> buffer, uint offsetInBuffer, ulong readOffset, ulong length, object state)
        {
            return _reader.StartRead(buffer, offsetInBuffer, readOffset, length, state);
        }

        /// <summary>
        /// Reads the range into memory and writes what was read to the destination.
        /// </summary>
        public virtual void ReadAndCopy(ulong readOffset, ulong length, BinaryWriter destination)
        {
            var data = new byte[length];
            NativeIOOp result = StartRead(new AdHocBuffer<byte>(data), 0, readOffset, length, null).Result;
            destination.Write(data, 0, (int)result.Length);
            destination.Flush();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing && _reader != null)
            {
                _reader.Dispose();
                _reader = null;
            }
        }
    }
}
