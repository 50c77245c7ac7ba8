using Replay.Common.Containers.Contracts.Memory;
using Cloud.DRaaS.Common.Contracts.Storage;

namespace Cloud.DRaaS.Common.Contracts.Nas.Internals
{
    /// <summary>
    /// Content of an uncompressed write to a writable file.
    /// </summary>
    public struct DataInfo
    {
        public FileHandleId FileHandleId;

        public ulong OriginalDataOffset;

        public uint OriginalDataLength;

        public ITypedBuffer<byte> Data;
    }
}
