/*
 * Holds the state of one open remote file: its id, mode, block size, optional encryption key,
 * fresh per-handle stats, and the data and compression processors it owns. SaveFileHandle copies
 * the serializable parts into a SavedFileHandle, and Dispose releases both processors.
 */
using System.Linq;
using Cloud.DRaaS.Common.StorageService.Common;
using Cloud.DRaaS.Common.Contracts.Nas;
using Cloud.DRaaS.Common.Contracts.Storage;

namespace Cloud.DRaaS.Common.StorageService.Client
{
    internal class RemoteFileHandle : IReadWriteFileHandle
    {
        private bool _disposed;

        public RemoteFileHandle(FileHandleId fileHandleId, FileHandleMode mode, uint blockSize, IDataProcessor dataProcessor,
            ICompressionDataProcessor compressionDataProcessor, IEncryptionKey encryptionKey)
        {
            FileHandleId = fileHandleId;
            Mode = mode;
            BlockSize = blockSize;
            DataProcessor = dataProcessor;
            CompressionDataProcessor = compressionDataProcessor;
            Stats = new StorageServiceClientStats();
            EncryptionKey = encryptionKey;
        }

        public FileHandleId FileHandleId { get; set; }

        public uint BlockSize { get; private set; }

        public FileHandleMode Mode { get; set; }

        public IEncryptionKey EncryptionKey { get; private set; }

        public StorageServiceClientStats Stats { get; set; }

        public IDataProcessor DataProcessor { get; private set; }

        public ICompressionDataProcessor CompressionDataProcessor { get; private set; }

        /// <summary>
        /// The processors are not saved. The key bytes go into a new array, or stay null when there
        /// is no key.
        /// </summary>
        public SavedFileHandle SaveFileHandle()
        {
            return new SavedFileHandle
            {
                BlockSize = BlockSize,
                Stats = Stats,
                FileHandleId = FileHandleId,
                EncryptionKey = EncryptionKey?.Data.ToArray(),
                Mode = Mode
            };
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The _disposed flag turns repeat calls into no-ops. Both processors must be non-null by
        /// then, since the constructor does not check them.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing && !_disposed)
            {
                DataProcessor.Dispose();
                CompressionDataProcessor.Dispose();
                _disposed = true;
            }
        }
    }
}
