using System;
using Replay.Common.Containers.Contracts.Memory;
using Cloud.DRaaS.Common.Contracts.Storage;

namespace Cloud.DRaaS.Common.Contracts.Nas.Internals
{
    /// <summary>
    /// Answer to a dedupe keys request: the blocks whose data the service does not hold yet.
    /// </summary>
    public struct MissingBlocksData : IDisposable
    {
        public ulong OperationId;

        public ITypedBuffer<MissingBlockDescriptor> BlockDescriptors;

        public void Dispose()
        {
            BlockDescriptors?.Dispose();
        }
    }
}
