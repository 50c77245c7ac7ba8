/*
 * Parses a 512-byte sector into a MasterBootRecord after checking it ends in the 0x55 0xAA boot
 * signature. The constructor throws ArgumentOutOfRangeException for a buffer that fails
 * IsValidMbr, so callers test with IsValidMbr first, as DiskLabelFactory does.
 */
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Storage.Win32Api.NativeTypes;
using System;
using System.Runtime.InteropServices;

namespace Replay.Common.Implementation.Storage.DiskLabel
{
    public class MbrDiskLabel : IDiskLabel
    {
        private MasterBootRecord _mbr;

        internal MbrDiskLabel(byte[] buffer)
        {
            if (!MbrDiskLabel.IsValidMbr(buffer))
            {
                throw new ArgumentOutOfRangeException("buffer");
            }

            this.ParseBuffer(buffer);
        }

        public Replay.Common.Contracts.Storage.PartitionStyle PartitionType
        {
            get { return Replay.Common.Contracts.Storage.PartitionStyle.MBR; }
        }

        public MasterBootRecord MasterBootRecord
        {
            get { return this._mbr; }
        }

        /// <summary>
        /// Marshals the pinned buffer directly into the MasterBootRecord structure layout.
        /// </summary>
        private void ParseBuffer(byte[] buffer)
        {
            GCHandle handle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            this._mbr = (MasterBootRecord)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(MasterBootRecord));
            handle.Free();
        }

        /// <summary>
        /// Checks only the length (exactly 512 bytes) and the signature at offsets 510 and 511;
        /// partition entries are not validated.
        /// </summary>
        public static bool IsValidMbr(byte[] buffer)
        {
            if (buffer.Length != 512)
            {
                return false;
            }
            if (buffer[510] != 0x55 || buffer[511] != 0xAA)
            {
                return false;
            }

            return true;
        }
    }
}
