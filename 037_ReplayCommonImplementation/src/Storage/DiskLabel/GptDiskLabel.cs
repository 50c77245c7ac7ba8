/*
 * Holds a parsed GPT label: the protective MBR plus the primary and backup headers and their
 * partition tables, built by the factory through the internal constructor. The static helpers turn
 * raw sector bytes into these parts. ParseHeader marshals a GptHeader, padding short buffers with
 * zeros. ParsePartitionTable marshals as many entries as both the header count and the buffer
 * length allow, stepping by the header's entry size. IsValidGpt reports a disk as GPT when any MBR
 * entry has type 0xEE.
 */
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Storage.Win32Api.NativeTypes;
using Replay.Common.Contracts.Win32Api.NativeTypes;
using System;
using System.Runtime.InteropServices;

namespace Replay.Common.Implementation.Storage.DiskLabel
{
    public class GptDiskLabel : IDiskLabel
    {
        private MasterBootRecord _protectiveMbr;
        private GptHeader _gptHeader;
        private GptHeader _backupHeader;
        private GptPartitionEntry[] _partitionTable;
        private GptPartitionEntry[] _backupPartitionTable;

        internal GptDiskLabel(MasterBootRecord mbr, GptHeader primaryHeader, GptHeader backupHeader, GptPartitionEntry[] table, GptPartitionEntry[] backupTable)
        {
            this._protectiveMbr = mbr;
            this._gptHeader = primaryHeader;
            this._backupHeader = backupHeader;
            this._partitionTable = table;
            this._backupPartitionTable = backupTable;
        }

        public Replay.Common.Contracts.Storage.PartitionStyle PartitionType
        {
            get { return Replay.Common.Contracts.Storage.PartitionStyle.GPT; }
        }

        public MasterBootRecord ProtectiveMasterBootRecord
        {
            get { return this._protectiveMbr; }
        }

        public GptHeader PrimaryGptHeader
        {
            get { return this._gptHeader; }
        }

        public GptPartitionEntry[] PrimaryPartitionTable
        {
            get { return this._partitionTable; }
        }

        public GptHeader BackupGptHeader
        {
            get { return this._backupHeader; }
        }

        public GptPartitionEntry[] BackupPartitionTable
        {
            get { return this._backupPartitionTable; }
        }

        internal static GptHeader ParseHeader(byte[] buffer)
        {
            int headerSize = Marshal.SizeOf(typeof(GptHeader));
            // Pads with zeros so PtrToStructure never reads past the end of a short buffer.
            if (buffer.Length < headerSize)
            {
                byte[] padded = new byte[headerSize];
                Buffer.BlockCopy(buffer, 0, padded, 0, buffer.Length);
                buffer = padded;
            }

            // Pinning keeps the array's address fixed while the structure is copied out.
            GCHandle handle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            GptHeader header = (GptHeader)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(GptHeader));
            handle.Free();

            return header;
        }

        public static GptPartitionEntry[] ParsePartitionTable(uint numberOfPartitions, uint size, byte[] table)
        {
            int entrySize = Marshal.SizeOf(typeof(GptPartitionEntry));
            ulong available = 0;
            if (table.Length >= entrySize)
            {
                // Counts only entries whose whole structure fits in the buffer: 16384 bytes,
                // 128-byte entries and a 128-byte structure give (16384 - 128) / 128 + 1 = 128. A
                // buffer shorter than one structure yields zero entries. With a size of 0 every
                // entry is read from offset 0.
                available = (size == 0) ? numberOfPartitions : ((ulong)(table.Length - entrySize) / size) + 1;
            }

            // Never more entries than the header declares, nor more than the buffer can hold.
            var entries = new GptPartitionEntry[Math.Min((ulong)numberOfPartitions, available)];
            GCHandle handle = GCHandle.Alloc(table, GCHandleType.Pinned);

            for (int i = 0; i < entries.Length; i++)
            {
                // Steps by the header's entry size, not the structure size, so larger on-disk
                // entries have their extra trailing bytes skipped.
                int structureStart = (int)((ulong)i * (ulong)size);
                IntPtr structurePointer = IntPtr.Add(handle.AddrOfPinnedObject(), structureStart);
                entries[i] = (GptPartitionEntry)Marshal.PtrToStructure(structurePointer, typeof(GptPartitionEntry));
            }

            handle.Free();
            
            return entries;
        }

        /// <summary>
        /// True if any of the MBR's partition entries has type 0xEE, the GPT protective type; the
        /// GPT header itself is not checked here.
        /// </summary>
        internal static bool IsValidGpt(MbrDiskLabel mbr)
        {
            foreach (MbrPartitionTableEntry entry in mbr.MasterBootRecord.EnumeratePartitionTableEntries())
            {
                if (entry.Type == 0xEE)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
