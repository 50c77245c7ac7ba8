using System;
using System.Runtime.InteropServices;

namespace Replay.Common.Contracts.Win32Api.NativeTypes
{
    /// <summary>
    /// The 92-byte GPT header, as it stands in the second sector of a disk (and, as backup, in the
    /// last one).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GptHeader
    {
        public ulong Signature;

        public uint Revision;

        public uint HeaderSize;

        public uint HeaderCrc32;

        public uint Reserved;

        public ulong MyLba;

        public ulong AlternateLba;

        public ulong FirstUsableLba;

        public ulong LastUsableLba;

        public Guid DiskGuid;

        public ulong PartitionEntriesStartingLba;

        public uint NumberOfPartitionEntries;

        public uint SizeOfPartitionEntry;

        public uint PartitionEntryArrayCrc32;
    }
}
