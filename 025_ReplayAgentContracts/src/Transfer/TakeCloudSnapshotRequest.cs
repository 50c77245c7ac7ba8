/*
 * Groups the contracts for cloud and O3E snapshot transfers: a snapshot command with a force-base
 * flag, connection settings for each target, and per-volume transfer parameters. Both parameter
 * classes carry a bitmap as gzip-compressed bytes. SetBitmap saves an IBitmap through a GZipStream
 * into CompressedBitmap, and GetBitmap inflates those bytes into a new SparseBitmap. SetBitmap, or
 * a deserialized CompressedBitmap, must come before GetBitmap, because the bytes are the only
 * bitmap state kept. Both classes default ParallelWrites to 1 in their constructors.
 */
using System.Runtime.Serialization;

namespace Replay.Agent.Contracts.Transfer
{
    [DataContract(Name = "takeCloudSnapshotRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class TakeCloudSnapshotRequest
    {
        [DataMember(Name = "commandId")]
        public string CommandId { get; set; }

        [DataMember(Name = "forceBase")]
        public bool ForceBase { get; set; }
    }

    [DataContract(Name = "cloudConnectionParameters", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class CloudConnectionParameters
    {
        [DataMember(Name = "secureConnection")]
        public bool SecureConnection { get; set; }

        /// <summary>
        /// The wire name is clientCertificate even though the member holds the whole connection
        /// info. Renaming it would change the serialized contract.
        /// </summary>
        [DataMember(Name = "clientCertificate", IsRequired = false)]
        public Cloud.Common.Contracts.DRaaSPlugin.DRaaSConnectionInfo ConnectionInfo { get; set; }
    }

    [DataContract(Name = "cloudVolumeTransferParameters", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class CloudVolumeTransferParameters
    {
        /// <summary>
        /// One parallel write is the default. A deserializer that skips constructors leaves this at
        /// zero when the member is missing.
        /// </summary>
        public CloudVolumeTransferParameters()
        {
            this.ParallelWrites = 1;
        }

        [DataMember(Name = "snapshotFileName", IsRequired = false)]
        public string SnapshotFileName { get; set; }

        [DataMember(Name = "isIncremental", IsRequired = false)]
        public bool IsIncremental { get; set; }

        [DataMember(Name = "previousSnapshotFileName", IsRequired = false)]
        public string PreviousSnapshotFileName { get; set; }

        /// <summary>
        /// This is set apart from the bitmap, and SetBitmap does not fill it.
        /// </summary>
        [DataMember(Name = "bitmapBlocksCapacity", IsRequired = false)]
        public ulong BitmapBlocksCapacity { get; set; }

        [DataMember(Name = "compressedBitmap", IsRequired = false)]
        public byte[] CompressedBitmap { get; set; }

        [DataMember(Name = "encryptionKey", IsRequired = false)]
        public byte[] EncryptionKey { get; set; }

        [DataMember(Name = "parallelWrites", IsRequired = false)]
        public uint ParallelWrites { get; set; }

        [DataMember(Name = "recordSize", IsRequired = false)]
        public uint RecordSize { get; set; }

        /// <summary>
        /// Compresses the bitmap into a MemoryStream and stores the bytes. The compressor uses
        /// leaveOpen, so disposing it, which writes the final gzip data, does not close stream.
        /// ToArray runs only after that dispose, so the stored bytes form a complete gzip stream.
        /// </summary>
        public void SetBitmap(Common.Containers.Contracts.Collections.IBitmap bitmap)
        {
            using (var stream = new System.IO.MemoryStream())
            {
                //to avoid serialization of stream loss quality by using gzip compressor here
                using (var compressor = new System.IO.Compression.GZipStream(stream,
                System.IO.Compression.CompressionMode.Compress, /* leaveOpen = */ true))
                {
                    bitmap.Save(compressor);
                    // Flush alone does not write the gzip footer; the dispose at the end of the
                    // using block does.
                    compressor.Flush();
                }

                stream.Flush();
                // This replaces any bitmap bytes stored earlier.
                CompressedBitmap = stream.ToArray();
            }
        }

        /// <summary>
        /// Inflates CompressedBitmap into a new SparseBitmap on every call, so callers get
        /// independent objects. If no bytes were set or deserialized, the MemoryStream constructor
        /// throws ArgumentNullException.
        /// </summary>
        public Common.Containers.Contracts.Collections.IBitmap GetBitmap()
        {
            using (var bitmapDataStream = new System.IO.MemoryStream(CompressedBitmap))
            {
                using (var decompressor = new System.IO.Compression.GZipStream(bitmapDataStream,
                    System.IO.Compression.CompressionMode.Decompress, true))
                {
                    // Load fills the freshly built bitmap from the decompressed bytes.
                    var bitmap = new Common.Containers.Implementation.Collections.SparseBitmap(1);
                    bitmap.Load(decompressor);
                    return bitmap;
                }
            }
        }
    }

    /// <summary>
    /// Connection settings for an O3E target: credentials, device and storage group names,
    /// processor count, memory size, and flags for local repository and client-side deduplication.
    /// </summary>
    [DataContract(Name = "o3EConnectionParameters", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class O3EConnectionParameters
    {
        [DataMember(Name = "credentials", IsRequired = false)]
        public Common.O3E.Phantom.Contracts.O3ECredentials Credentials { get; set; }

        [DataMember(Name = "deviceName", IsRequired = false)]
        public string DeviceName { get; set; }

        [DataMember(Name = "storageGroupName", IsRequired = false)]
        public string StorageGroupName { get; set; }

        [DataMember(Name = "processorCount", IsRequired = false)]
        public uint ProcessorCount { get; set; }

        [DataMember(Name = "memorySize", IsRequired = false)]
        public ulong MemorySize { get; set; }

        [DataMember(Name = "isLocalRepository", IsRequired = false)]
        public bool IsLocalRepository { get; set; }

        [DataMember(Name = "clientSideDeduplication", IsRequired = false)]
        public bool ClientSideDeduplication { get; set; }
    }

    [DataContract(Name = "o3EVolumeTransferParameters", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class O3EVolumeTransferParameters
    {
        /// <summary>
        /// Same default of one parallel write as the cloud parameters, with the same caveat for
        /// deserializers that skip constructors.
        /// </summary>
        public O3EVolumeTransferParameters()
        {
            this.ParallelWrites = 1;
        }

        [DataMember(Name = "snapshotFileName", IsRequired = false)]
        public string SnapshotFileName { get; set; }

        [DataMember(Name = "volumeId", IsRequired = false)]
        public System.Guid VolumeId { get; set; }

        [DataMember(Name = "isIncremental", IsRequired = false)]
        public bool IsIncremental { get; set; }

        [DataMember(Name = "isAfterRollback", IsRequired = false)]
        public bool IsAfterRollback { get; set; }

        [DataMember(Name = "isPartial", IsRequired = false)]
        public bool IsPartial { get; set; }

        [DataMember(Name = "rollbackSnapshotScid", IsRequired = false)]
        public ulong RollbackSnapshotScid { get; set; }

        [DataMember(Name = "capacityBytes", IsRequired = false)]
        public ulong CapacityBytes { get; set; }

        [DataMember(Name = "lowLevelConfiguration", IsRequired = false)]
        public Common.O3E.Phantom.Contracts.O3ELowLevelConfiguration LowLevelConfiguration { get; set; }

        [DataMember(Name = "bitmapBlocksCapacity", IsRequired = false)]
        public ulong BitmapBlocksCapacity { get; set; }

        [DataMember(Name = "compressedBitmap", IsRequired = false)]
        public byte[] CompressedBitmap { get; set; }

        [DataMember(Name = "encryptionKey", IsRequired = false)]
        public byte[] EncryptionKey { get; set; }

        [DataMember(Name = "parallelWrites", IsRequired = false)]
        public uint ParallelWrites { get; set; }

        /// <summary>
        /// The compression steps match CloudVolumeTransferParameters.SetBitmap, so bytes from
        /// either class can be read by either GetBitmap.
        /// </summary>
        public void SetBitmap(Common.Containers.Contracts.Collections.IBitmap bitmap)
        {
            using (var stream = new System.IO.MemoryStream())
            {
                //to avoid serialization of stream loss quality by using gzip compressor here
                using (var compressor = new System.IO.Compression.GZipStream(stream,
                System.IO.Compression.CompressionMode.Compress, /* leaveOpen = */ true))
                {
                    bitmap.Save(compressor);
                    compressor.Flush();
                }

                stream.Flush();
                CompressedBitmap = stream.ToArray();
            }
        }

        /// <summary>
        /// Mirrors the cloud GetBitmap, including the need for CompressedBitmap to be non-null.
        /// </summary>
        public Common.Containers.Contracts.Collections.IBitmap GetBitmap()
        {
            using (var bitmapDataStream = new System.IO.MemoryStream(CompressedBitmap))
            {
                using (var decompressor = new System.IO.Compression.GZipStream(bitmapDataStream,
                    System.IO.Compression.CompressionMode.Decompress, true))
                {
                    var bitmap = new Common.Containers.Implementation.Collections.SparseBitmap(1);
                    bitmap.Load(decompressor);
                    return bitmap;
                }
            }
        }
    }
}
