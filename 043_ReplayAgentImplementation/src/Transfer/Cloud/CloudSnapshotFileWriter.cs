/*
 * Writes one snapshot file to cloud storage through a storage service client. CreateFile must run
 * first, because it opens the handle that Write and Close use. Close commits or discards the file,
 * and Dispose unregisters and then disposes the client.
 */
using System;
using System.Collections.Generic;
using Replay.Agent.Contracts.Transfer;
using Cloud.DRaaS.Common.Contracts.Nas;
using Cloud.DRaaS.Common.StorageService.Client;
using Replay.Logging;

namespace Replay.Agent.Implementation.Transfer.Cloud
{
    public sealed class CloudSnapshotFileWriter : ICloudSnapshotFileWriter
    {
        private static readonly ILogger Logger = LoggerFactory.Instance.GetCurrentClassLogger();
        private readonly CloudVolumeTransferParameters _transferInfo;
        private readonly IStorageServiceClient _storageServiceClient;
        private IWriteFileHandle _fileHandle;

        public CloudSnapshotFileWriter(IStorageServiceClient client, CloudVolumeTransferParameters transferInfo)
        {
            _storageServiceClient = client;
            _transferInfo = transferInfo;
        }

        public void CreateFile()
        {
            IEncryptionKey encryptionKey = null;
            if (_transferInfo.EncryptionKey != null)
            {
                encryptionKey = new EncryptionKey(_transferInfo.EncryptionKey);
            }

            // The size is block count times record size: 4096 blocks of 32768 bytes give 134217728
            // bytes. Incremental transfers create a differential file based on
            // PreviousSnapshotFileName, with no record size passed. Full transfers pass
            // RecordSize.
            ulong fileSize = _transferInfo.BitmapBlocksCapacity * _transferInfo.RecordSize;
            _fileHandle = _transferInfo.IsIncremental
                ? _storageServiceClient.CreateDifferentialFile(_transferInfo.SnapshotFileName, fileSize, _transferInfo.PreviousSnapshotFileName, encryptionKey)
                : _storageServiceClient.CreateFile(_transferInfo.SnapshotFileName, fileSize, _transferInfo.RecordSize, encryptionKey);
        }

        public void Write(byte[] data, ulong offset, uint length)
        {
            _storageServiceClient.WriteFile(_fileHandle, offset, length, data);
        }

        public void Close(bool commitChanges)
        {
            _storageServiceClient.CloseFile(_fileHandle, new CloseFileRequest { CommitChanges = commitChanges });
        }

        public void Dispose()
        {
            // An unregister failure is only logged, so the client is still disposed.
            try
            {
                _storageServiceClient.UnregisterClient();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex, "Error while disposing {0} occurred. Unregistering storage service client has failed.", nameof(CloudSnapshotFileWriter));
            }

            _storageServiceClient.Dispose();
        }

        /// <summary>
        /// Adapts the raw key bytes to IEncryptionKey. Data returns the same array that was passed
        /// in, not a copy.
        /// </summary>
        private class EncryptionKey : IEncryptionKey
        {
            private readonly byte[] _data;

            public EncryptionKey(byte[] data)
            {
                _data = data;
            }

            public IList<byte> Data => _data;
        }
    }
}
