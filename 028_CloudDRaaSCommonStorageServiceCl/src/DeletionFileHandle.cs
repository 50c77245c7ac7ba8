/*
 * Exposes only a file handle id and the block size taken from it. Stats and both data processors
 * stay null and Dispose does nothing, so the handle holds no resources to release.
 */
using Cloud.DRaaS.Common.StorageService.Common;
using Cloud.DRaaS.Common.Contracts.Storage;

namespace Cloud.DRaaS.Common.StorageService.Client
{
    public class DeletionFileHandle : IDeletionFileHandle
    {
        public DeletionFileHandle(FileHandleId fileHandleId)
        {
            FileHandleId = fileHandleId;
            BlockSize = fileHandleId.BlockSize;

            Stats = null;
            CompressionDataProcessor = null;
            DataProcessor = null; 
        }

        public FileHandleId FileHandleId { get; }

        public uint BlockSize { get; }

        public StorageServiceClientStats Stats { get; }

        public IDataProcessor DataProcessor { get; }

        public ICompressionDataProcessor CompressionDataProcessor { get; }

        public void Dispose()
        {
        }
    }
}
