using System;
using System.Runtime.InteropServices;
using Cloud.DRaaS.Common.Contracts.Storage;

namespace Cloud.DRaaS.Common.Contracts.Nas.Internals
{
    /// <summary>
    /// Header of an uncompressed data stream written to a writable file.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct DataStreamHeader
    {
        public static readonly Guid MagicGuid = new Guid("6f0c3c1e-9a51-4c55-8a8f-1b6f3e0b2a06");

        public CommonRequestStreamHeader CommonStreamHeader;

        public ulong Offset;

        public uint Length;
    }
}
