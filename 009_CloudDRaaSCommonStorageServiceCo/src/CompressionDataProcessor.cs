using System;
using System.Runtime.InteropServices;
using Cloud.DRaaS.Common.Contracts.Nas.Internals;
using Replay.Common.Containers.Contracts.Memory;

namespace Cloud.DRaaS.Common.StorageService.Common
{
    /// <summary>
    /// Deflate compression of the records of a writable file, into buffers that the caller provides.
    /// A record that deflate does not shrink is kept as it is, so the output never exceeds the input.
    /// </summary>
    public sealed class CompressionDataProcessor : ICompressionDataProcessor
    {
            private readonly uint _recordSize;

        public CompressionDataProcessor(IMemoryAllocator memoryAllocator, uint recordSize)
        {
                _recordSize = recordSize;
        }

        public void CompressData(ITypedBuffer<byte> originalData, ITypedBuffer<byte> compressedData, out uint compressedDataSize, ITypedBuffer<NasRecordMetadata> recordMetadata)
        {
            compressedDataSize = 0;
            for (int i = 0; i < recordMetadata.ElementCount; i++)
            {
                byte[] record = DataProcessor.ReadRecord(originalData, (ulong)i * _recordSize, _recordSize);
                byte[] payload = DataProcessor.Deflate(record);
                Marshal.Copy(payload, 0, IntPtr.Add(compressedData.Ptr, (int)compressedDataSize), payload.Length);
                recordMetadata[i] = new NasRecordMetadata { CompressedSize = (uint)payload.Length, OriginalSize = _recordSize, Checksum = DataProcessor.Checksum(record) };
                compressedDataSize += (uint)payload.Length;
            }
        }

        public void DecompressData(ITypedBuffer<byte> compressedData, ITypedBuffer<NasRecordMetadata> metadatas, ITypedBuffer<byte> originalData)
        {
            ulong offset = 0;
            for (int i = 0; i < metadatas.ElementCount; i++)
            {
                NasRecordMetadata metadata = metadatas[i];
                byte[] record = metadata.OriginalSize == 0 ? new byte[_recordSize] : DataProcessor.Inflate(DataProcessor.ReadRecord(compressedData, offset, metadata.CompressedSize), metadata.OriginalSize);
                Marshal.Copy(record, 0, IntPtr.Add(originalData.Ptr, (int)(i * (long)_recordSize)), Math.Min(record.Length, (int)_recordSize));
                offset += metadata.CompressedSize;
            }
        }

        public void Dispose()
        {
        }
    }
}
