using Replay.Common.Containers.Contracts.Memory;
using Cloud.DRaaS.Common.Contracts.Storage;

namespace Cloud.DRaaS.Common.Contracts.Nas.Internals
{
    /// <summary>
    /// Content of a dedupe keys request: the blocks of a write and their keys.
    /// </summary>
    public struct DedupeKeysInfo
    {
        public FileHandleId FileHandleId;

        public ITypedBuffer<BlockDescriptor> Blocks;

        public ulong OperationId;

        public bool IsRetry;
    }
}
