using System;
using System.Runtime.InteropServices;
using Replay.Common.Containers.Contracts.Buffers;

namespace Replay.Common.Contracts.Storage.Win32Api
{
    /// <summary>
    /// One raw read or write: the buffer, and the byte offset and length on the device.
    /// </summary>
    public class NativeIOOp
    {
        private GCHandle _pin;

        public IBuffer<byte> Buffer { get; set; }

        public ulong Offset { get; set; }

        public ulong Length { get; set; }

        /// <summary>
        /// Pins the buffer's block and returns the address of its element StartingOffset; the
        /// block stays pinned until UnlockPtr.
        /// </summary>
        public IntPtr LockPtr()
        {
            if (!_pin.IsAllocated)
            {
                _pin = GCHandle.Alloc(Buffer.Block, GCHandleType.Pinned);
            }
            return Marshal.UnsafeAddrOfPinnedArrayElement(Buffer.Block, (int)Buffer.StartingOffset);
        }

        public void UnlockPtr()
        {
            if (_pin.IsAllocated)
            {
                _pin.Free();
            }
        }
    }
}
