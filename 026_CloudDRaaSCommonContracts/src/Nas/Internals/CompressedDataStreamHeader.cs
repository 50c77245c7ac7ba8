using System;
using System.Runtime.InteropServices;
using Cloud.DRaaS.Common.Contracts.Storage;

namespace Cloud.DRaaS.Common.Contracts.Nas.Internals
{
    /// <summary>
    /// Header of a compressed data stream written to a writable file.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CompressedDataStreamHeader
    {
        public static readonly Guid MagicGuid = new Guid("6f0c3c1e-9a51-4c55-8a8f-1b6f3e0b2a05");

        public CommonRequestStreamHeader CommonStreamHeader;

        public ulong Offset;

        public uint Length;

        public uint CompressedDataLength;

        public uint RecordsCount;

        public bool IsDeduped;
    }
}
