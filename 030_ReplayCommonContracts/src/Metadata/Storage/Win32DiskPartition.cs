using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Storage
{
    /// <summary>
    /// Represents a Win32 Disk Partition
    /// </summary>
    [DataContract(Name = "win32DiskPartition", Namespace = Constants.XmlNamespace)]
    public class Win32DiskPartition
    {
        /// <summary>
        /// Gets or sets a value indicating whether [primary partition].
        /// </summary>
        /// <value><c>true</c> if [primary partition]; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool PrimaryPartition { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="Win32DiskPartition"/> is bootable.
        /// </summary>
        /// <value><c>true</c> if bootable; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool Bootable { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [boot partition].
        /// </summary>
        /// <value><c>true</c> if [boot partition]; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool BootPartition { get; set; }

        /// <summary>
        /// Gets or sets the index.
        /// </summary>
        /// <value>The index.</value>
        [DataMember]
        public uint Index { get; set; }

        /// <summary>
        /// Gets or sets the index of the disk.
        /// </summary>
        /// <value>The index of the disk.</value>
        [DataMember]
        public uint DiskIndex { get; set; }

        /// <summary>
        /// Gets or sets the starting offset.
        /// </summary>
        /// <value>The starting offset.</value>
        [DataMember]
        public ulong StartingOffset { get; set; }

        /// <summary>
        /// Gets or sets the size.
        /// </summary>
        /// <value>The size.</value>
        [DataMember]
        public ulong Size { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [DataMember]
        public VolumeName Name { get; set; }

    }
}
