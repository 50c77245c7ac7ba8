/*
 * Writes data to a snapshot data file, passing it through the record processing pipeline first
 * when encryption is on. Encrypted writes split the input into 8192-byte records and process them
 * natively into the context's buffers. The data and metadata are then merged into block form and
 * written at offsets rescaled to O3EConstants.BlockSize. Unencrypted writes go straight through,
 * and raw writes only convert block numbers to byte offsets. Each write checks the device's free
 * space first, and Dispose releases the writer, the pipeline and the context holder.
 */
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Common.Containers.Implementation.Buffers;
using Replay.Common.O3E.Phantom.Contracts;
using Replay.Common.O3E.Phantom.Contracts.Operations.O3E;
using Replay.Common.O3E.Phantom.Contracts.Storage;
using Replay.Common.O3E.Phantom.Implementation.Internal;

namespace Replay.Common.O3E.Phantom.Implementation
{
    public sealed class SnapshotWriter : ISnapshotWriter
    {
        private readonly IO3EDataFileWriter _dataWriter;
        private readonly IO3ERecordProcessingPipeline _pipeline;
        private readonly bool _encrypted;
        private readonly IO3EDevice _device;
        /// <summary>
        /// Supplies the processed-data, metadata and output-block buffers used by each encrypted
        /// write.
        /// </summary>
        private readonly IEncryptionDataProcessingContextHolder<EncryptionDataProcessingContext> _contextHolder;

        public SnapshotWriter(IO3EDataFileWriter dataWriter, IO3ERecordProcessingPipeline pipeline, bool encrypted, IO3EDevice device)
        {
            _dataWriter = dataWriter;
            _pipeline = pipeline;
            _encrypted = encrypted;
            _device = device;
            _contextHolder = new EncryptionDataProcessingContextHolder<EncryptionDataProcessingContext>();
        }

        public string SnapshotFileName
        {
            get
            {
                return _dataWriter.DataFileName;
            }
        }

        public ulong SnapshotFileScid
        {
            get
            {
                // Assumes the writer's DataFile is an IO3ESnapshotDataFile; otherwise the cast
                // throws.
                return ((IO3ESnapshotDataFile)_dataWriter.DataFile).DataFileScid;
            }
        }

        public void Write(IBuffer<byte> data, ulong offset, uint length)
        {
            // Pinned so the pointer handed to the pipeline stays valid for the whole write.
            using (var pinnedData = data.Pin(false))
            {
                WriteInternal(pinnedData, offset, length);
            }
        }

        public void Write(IBuffer data, ulong offset, uint length)
        {
            WriteInternal(data, offset, length);
        }

        public void WriteRaw(IBuffer data, ulong blockOffset, uint blockLength)
        {
            WriteRawInternal(data, blockOffset, blockLength);
        }

        public void WriteRaw(IBuffer<byte> data, ulong blockOffset, uint blockLength)
        {
            using (var pinnedData = data.Pin(false))
            {
                WriteRawInternal(pinnedData, blockOffset, blockLength);
            }
        }

        public void Flush()
        {
            _dataWriter.Flush();
        }

        public void Dispose()
        {
            _dataWriter.Dispose();
            _pipeline.Dispose();
            _contextHolder.Dispose();
        }

        private void WriteInternal(IBuffer data, ulong offset, uint length)
        {
            _device.CheckForFreeSpace();
            if (_encrypted)
            {
                // Only whole records are handled. For example, 20000 bytes gives 2 records, and
                // the remaining 3616 bytes are neither processed nor written.
                var numberOfRecordsToProcess = length / 8192;
                using (var context = _contextHolder.ObtainDataProcessingContext())
                {
                    using(((IO3EDeviceInternal)_device).DiagnosticsMessageProcessor.SendMessage<DataProcessingOperation>(OperationTypes.DataProcessing, ((IO3EDeviceInternal)_device).ParentStorageGroup.ParentSession.SessionHostName, numberOfRecordsToProcess * 8192))
                    {
                        _pipeline.ProcessRecordsForWrite(data.Ptr, context.ProcessedDataBuffer.Ptr,
                            context.RecordsMetadataBuffer.Ptr, numberOfRecordsToProcess);
                    }

                    O3EDataHelpers.DataBufferFromRawDataAndMetadata(context.ProcessedDataBuffer.Ptr,
                        context.RecordsMetadataBuffer.Ptr, context.DataBlocksBuffer.Ptr, numberOfRecordsToProcess);

                    // Offset and length go from 8192-byte units to BlockSize units. For example,
                    // offset 16384 and length 8192 become 2 and 1 times BlockSize.
                    var blockOffset = offset / 8192 * O3EConstants.BlockSize;
                    var blockLength = length / 8192 * O3EConstants.BlockSize;

                    _dataWriter.Write(context.DataBlocksBuffer, blockOffset, blockLength);
                }
            }
            else
            {
                _dataWriter.Write(data, offset, length);
            }
        }

        private void WriteRawInternal(IBuffer data, ulong blockOffset, uint blockLength)
        {
            _device.CheckForFreeSpace();
            // Encrypted data is stored in BlockSize blocks and unencrypted data in 8192-byte
            // blocks, matching the conversion in WriteInternal. For example, block 3 with length 2
            // becomes offset 3 and length 2 times that size.
            var blockSize = _encrypted ? O3EConstants.BlockSize : 8192;
            var offset = blockOffset * blockSize;
            var length = blockLength * blockSize;

            _dataWriter.Write(data, offset, length);
        }
    }
}
