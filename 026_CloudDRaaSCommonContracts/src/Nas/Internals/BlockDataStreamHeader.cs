using System;
using System.Runtime.InteropServices;
using Cloud.DRaaS.Common.Contracts.Storage;
using Cloud.DRaaS.Common.StorageService.Common;

namespace Cloud.DRaaS.Common.Contracts.Nas.Internals
{
    /// <summary>
    /// Header of a missing blocks data stream.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct BlockDataStreamHeader
    {
        public static readonly Guid MagicGuid = new Guid("6f0c3c1e-9a51-4c55-8a8f-1b6f3e0b2a03");

        public CommonRequestStreamHeader CommonStreamHeader;

        public uint RecordsCount;

        public uint DataLength;

        public ulong OperationId;

        public bool IsRetry;

        public bool IsDeduped;

        public NasRecordType RecordType;
    }
}
