using System;
using System.Runtime.InteropServices;
using Cloud.DRaaS.Common.Contracts.Storage;

namespace Cloud.DRaaS.Common.Contracts.Nas.Internals
{
    /// <summary>
    /// Header of a missing block numbers stream.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct BlockNumbersStreamHeader
    {
        public static readonly Guid MagicGuid = new Guid("6f0c3c1e-9a51-4c55-8a8f-1b6f3e0b2a02");

        public CommonRequestStreamHeader CommonStreamHeader;

        public uint BlocksCount;

        public ulong OperationId;
    }
}
