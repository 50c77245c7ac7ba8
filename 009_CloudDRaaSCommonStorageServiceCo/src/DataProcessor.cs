using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using Cloud.DRaaS.Common.Contracts.Nas;
using Cloud.DRaaS.Common.Contracts.Nas.Internals;
using Cloud.DRaaS.Common.Contracts.Storage;
using Replay.Common.Containers.Contracts.Memory;

namespace Cloud.DRaaS.Common.StorageService.Common
{
    /// <summary>
    /// Prepares the records of a file for the storage service and back: dedupe keys (the MD5 and
    /// SHA256 of each record), deflate compression, and AES encryption when the file has a key.
    /// A record that deflate does not shrink is kept as it is; its processed size then equals its
    /// original size before encryption.
    /// </summary>
    public sealed class DataProcessor : IDataProcessor
    {
        private readonly byte[] _key;
        private readonly uint _recordSize;
        private readonly IMemoryAllocator _memoryAllocator;

        public DataProcessor(IEncryptionKey encryptionKey, uint recordSize, IMemoryAllocator memoryAllocator)
        {
            _key = encryptionKey?.Data.ToArray();
            _recordSize = recordSize;
            _memoryAllocator = memoryAllocator;
        }

        public bool Encrypted => _key != null;

        public bool Compressed => true;

        public unsafe void CalculateDedupeKeys(ITypedBuffer<byte> originalData, ITypedBuffer<BlockNumber> blockOffsets, out ITypedBuffer<BlockDescriptor> blockDescriptors)
        {
            blockDescriptors = _memoryAllocator.AllocateTypedBuffer<BlockDescriptor>(blockOffsets.ElementCount);
            using (MD5 md5 = MD5.Create())
            using (SHA256 sha256 = SHA256.Create())
            {
                for (int i = 0; i < blockOffsets.ElementCount; i++)
                {
                    byte[] record = ReadRecord(originalData, blockOffsets[i].RelativeOffset * (ulong)_recordSize, _recordSize);
                    var descriptor = new BlockDescriptor { Number = blockOffsets[i] };
                    Marshal.Copy(md5.ComputeHash(record), 0, (IntPtr)descriptor.DedupeKey.MD5Key, 16);
                    Marshal.Copy(sha256.ComputeHash(record), 0, (IntPtr)descriptor.DedupeKey.SHA256Key, 32);
                    blockDescriptors[i] = descriptor;
                }
            }
        }

        public void CompressData(ITypedBuffer<byte> originalData, ITypedBuffer<MissingBlockDescriptor> blockOffsets, out ITypedBuffer<byte> compressedData, out uint compressedDataSize, out ITypedBuffer<NasRecordMetadataDescriptor> metadata)
        {
            var records = new byte[blockOffsets.ElementCount][];
            metadata = _memoryAllocator.AllocateTypedBuffer<NasRecordMetadataDescriptor>(blockOffsets.ElementCount);
            for (int i = 0; i < records.Length; i++)
            {
                BlockNumber number = blockOffsets[i].BlockNumber;
                NasRecordMetadata recordMetadata;
                records[i] = ProcessForWrite(ReadRecord(originalData, number.RelativeOffset * (ulong)_recordSize, _recordSize), out recordMetadata);
                metadata[i] = new NasRecordMetadataDescriptor { BlockNumber = number, RecordMetadata = recordMetadata };
            }

            compressedData = Concatenate(records, out compressedDataSize);
        }

        public void CompressData(ITypedBuffer<byte> originalData, out ITypedBuffer<byte> compressedData, out uint compressedDataSize, out ITypedBuffer<NasRecordMetadata> recordMetadata)
        {
            var records = new byte[originalData.ElementCount / _recordSize][];
            recordMetadata = _memoryAllocator.AllocateTypedBuffer<NasRecordMetadata>((uint)records.Length);
            for (int i = 0; i < records.Length; i++)
            {
                NasRecordMetadata metadata;
                records[i] = ProcessForWrite(ReadRecord(originalData, (ulong)i * _recordSize, _recordSize), out metadata);
                recordMetadata[i] = metadata;
            }

            compressedData = Concatenate(records, out compressedDataSize);
        }

        public void DecompressData(ITypedBuffer<byte> compressedData, ITypedBuffer<NasRecordMetadata> metadatas, out ITypedBuffer<byte> originalData)
        {
            DecompressData(compressedData, metadatas, _recordSize, out originalData);
        }

        public void DecompressData(ITypedBuffer<byte> compressedData, ITypedBuffer<NasRecordMetadata> metadatas, uint recordSize, out ITypedBuffer<byte> originalData)
        {
            var result = new byte[metadatas.ElementCount * (ulong)recordSize];
            ulong offset = 0;
            for (int i = 0; i < metadatas.ElementCount; i++)
            {
                NasRecordMetadata metadata = metadatas[i];
                byte[] record = ProcessForRead(ReadRecord(compressedData, offset, metadata.CompressedSize), metadata, recordSize);
                Buffer.BlockCopy(record, 0, result, (int)(i * (long)recordSize), Math.Min(record.Length, (int)recordSize));
                offset += metadata.CompressedSize;
            }

            originalData = _memoryAllocator.AllocateTypedBuffer(result);
        }

        public void ValidateChecksums(ITypedBuffer<byte> data, ITypedBuffer<NasRecordMetadata> metadata, uint recordSize)
        {
            for (int i = 0; i < metadata.ElementCount; i++)
            {
                NasRecordMetadata recordMetadata = metadata[i];
                if (recordMetadata.OriginalSize != 0 && Checksum(ReadRecord(data, (ulong)i * recordSize, recordMetadata.OriginalSize)) != recordMetadata.Checksum)
                {
                    throw new InvalidDataException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Checksum of record {0} does not match its data.", i));
                }
            }
        }

        public void Dispose()
        {
        }

        internal static byte[] ReadRecord(IBuffer data, ulong offset, uint length)
        {
            if (offset + length > data.Size)
            {
                throw new InvalidDataException("Record exceeds the data buffer.");
            }

            var record = new byte[length];
            Marshal.Copy(IntPtr.Add(data.Ptr, (int)offset), record, 0, (int)length);
            return record;
        }

        internal static byte[] Deflate(byte[] record)
        {
            using (var output = new MemoryStream())
            {
                using (var deflate = new DeflateStream(output, CompressionLevel.Fastest, true))
                {
                    deflate.Write(record, 0, record.Length);
                }

                return output.Length < record.Length ? output.ToArray() : record;
            }
        }

        internal static byte[] Inflate(byte[] payload, uint originalSize)
        {
            if (payload.Length == originalSize)
            {
                return payload;
            }

            var record = new byte[originalSize];
            using (var deflate = new DeflateStream(new MemoryStream(payload), CompressionMode.Decompress))
            {
                int read = 0;
                int count;
                while (read < record.Length && (count = deflate.Read(record, read, record.Length - read)) > 0)
                {
                    read += count;
                }
            }

            return record;
        }

        internal static uint Checksum(byte[] record)
        {
            using (MD5 md5 = MD5.Create())
            {
                return BitConverter.ToUInt32(md5.ComputeHash(record), 0);
            }
        }

        private byte[] ProcessForWrite(byte[] record, out NasRecordMetadata metadata)
        {
            byte[] payload = Deflate(record);
            if (_key != null)
            {
                using (Aes aes = Aes.Create())
                {
                    aes.Key = _key;
                    aes.GenerateIV();
                    using (ICryptoTransform encryptor = aes.CreateEncryptor())
                    {
                        byte[] encrypted = encryptor.TransformFinalBlock(payload, 0, payload.Length);
                        payload = aes.IV.Concat(encrypted).ToArray();
                    }
                }
            }

            metadata = new NasRecordMetadata { CompressedSize = (uint)payload.Length, OriginalSize = (uint)record.Length, Checksum = Checksum(record) };
            return payload;
        }

        private byte[] ProcessForRead(byte[] payload, NasRecordMetadata metadata, uint recordSize)
        {
            if (metadata.OriginalSize == 0)
            {
                return new byte[recordSize];
            }

            if (_key != null)
            {
                using (Aes aes = Aes.Create())
                {
                    aes.Key = _key;
                    aes.IV = payload.Take(16).ToArray();
                    using (ICryptoTransform decryptor = aes.CreateDecryptor())
                    {
                        payload = decryptor.TransformFinalBlock(payload, 16, payload.Length - 16);
                    }
                }
            }

            return Inflate(payload, metadata.OriginalSize);
        }

        private ITypedBuffer<byte> Concatenate(byte[][] records, out uint size)
        {
            byte[] all = records.SelectMany(x => x).ToArray();
            size = (uint)all.Length;
            return _memoryAllocator.AllocateTypedBuffer(all.Length == 0 ? new byte[1] : all);
        }
    }
}
