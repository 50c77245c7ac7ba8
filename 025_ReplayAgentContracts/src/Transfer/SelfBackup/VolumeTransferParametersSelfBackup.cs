/*
 * Parameters for creating one volume's self backup: snapshot path, block capacity, incremental
 * flag, key, write tuning, timestamp and three kinds of volume metadata. The bitmap travels as
 * gzip-compressed bytes. SetBitmap fills CompressedBitmap and GetBitmap rebuilds a SparseBitmap
 * from it, so Save and Load must stay format-compatible.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Containers.Implementation.Collections;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Storage;

namespace Replay.Agent.Contracts.Transfer.SelfBackup
{
    /// <summary>
    /// Volume's parameters based on which self backup will be created
    /// </summary>
    [DataContract(Name = "volumeTransferParametersSelfBackup", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class VolumeTransferParametersSelfBackup
    {
        /// <summary>
        /// One parallel write is the default only for objects built in code. A deserialized
        /// instance whose payload lacks parallelWrites keeps zero.
        /// </summary>
        public VolumeTransferParametersSelfBackup()
        {
            ParallelWrites = 1;
        }

        [DataMember(Name = "snapshotDirectoryPath")]
        public string SnapshotDirectoryPath { get; set; }

        /// <summary>
        /// Capacity of the volume determined exclusively as blocks count
        /// </summary>
        [DataMember(Name = "bitmapBlocksCapacity")]
        public ulong BitmapBlocksCapacity { get; set; }

        [DataMember(Name = "incremental")]
        public bool Incremental { get; set; }

        /// <summary>
        /// Binary buffer containing the compressed bitmap
        /// </summary>
        [DataMember(Name = "compressedBitmap")]
        public byte[] CompressedBitmap { get; set; }

        [DataMember(Name = "encryptionKey")]
        public byte[] EncryptionKey { get; set; }

        /// <summary>
        /// Number of parallel write threads
        /// </summary>
        [DataMember(Name = "parallelWrites")]
        public uint ParallelWrites { get; set; }

        [DataMember(Name = "writeBufferSize")]
        public uint WriteBufferSize { get; set; }

        [DataMember(Name = "timestamp")]
        public DateTime Timestamp { get; set; }

        [DataMember(Name = "volumeMetadata")]
        public Volume VolumeMetadata { get; set; }

        [DataMember(Name = "volumeDriverMetadata")]
        public DriverMetadata VolumeDriverMetadata { get; set; }

        [DataMember(Name = "volumeStorageMetadata")]
        public IVolumeMetadata VolumeStorageMetadata { get; set; }

        public void SetBitmap(IBitmap bitmap)
        {
            using (var stream = new MemoryStream())
            {
                // Setting leaveOpen to true keeps the memory stream usable after the gzip stream
                // is disposed. That disposal, at the end of this block, writes the final
                // compressed data before ToArray copies the buffer.
                using (var gzipStream = new GZipStream(stream, CompressionMode.Compress, true))
                {
                    bitmap.Save(gzipStream);
                    gzipStream.Flush();
                }

                stream.Flush();

                // ToArray copies the whole buffer regardless of the stream's current position.
                CompressedBitmap = stream.ToArray();
            }
        }

        public IBitmap GetBitmap()
        {
            // CompressedBitmap must already be set, by SetBitmap or by deserialization, because a
            // null array makes the MemoryStream constructor throw.
            using (var stream = new MemoryStream(CompressedBitmap))
            {
                using (var gzipStream = new GZipStream(stream, CompressionMode.Decompress, true))
                {
                    // Each call returns a new bitmap filled by Load from the decompressed stream,
                    // so repeated calls never hand out the same instance.
                    var result = new SparseBitmap(1);
                    result.Load(gzipStream);
                    return result;
                }
            }
        }
    }
}
