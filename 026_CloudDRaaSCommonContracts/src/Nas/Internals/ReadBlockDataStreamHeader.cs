using System;
using System.Runtime.InteropServices;
using Cloud.DRaaS.Common.Contracts.Storage;
using Cloud.DRaaS.Common.StorageService.Common;

namespace Cloud.DRaaS.Common.Contracts.Nas.Internals
{
    /// <summary>
    /// Header of a read blocks data stream.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ReadBlockDataStreamHeader
    {
        public static readonly Guid MagicGuid = new Guid("6f0c3c1e-9a51-4c55-8a8f-1b6f3e0b2a04");

        public CommonRequestStreamHeader CommonStreamHeader;

        public uint RecordsCount;

        public uint DataLength;

        public bool IsDeduped;

        public bool IsRecordIdsIncluded;

        public NasRecordType RecordType;
    }
}
