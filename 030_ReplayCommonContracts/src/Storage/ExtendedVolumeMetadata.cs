namespace Replay.Common.Contracts.Storage
{
    /// <summary>
    /// Volume information mined from a loaded volume, not from disk metadata
    /// </summary>
    public class ExtendedVolumeMetadata
    {
        /// <remarks>
        /// Number of 100-nanosecond intervals since 1601
        /// </remarks>
        public ulong VolumeCreationTime { get; set; }

        public uint VolumeSerialNumber { get; set; }

        public string VolumeLabel { get; set; }

        public bool SupportsObjects { get; set; }

        /// <summary>
        /// Total volume bytes are TotalAllocationUnits * SectorsPerAllocationUnit * BytesPerSector,
        /// e.g. 1000 * 8 * 512 = 4,096,000.
        /// </summary>
        public ulong TotalAllocationUnits { get; set; }

        public ulong AvailableAllocationUnits { get; set; }

        public uint SectorsPerAllocationUnit { get; set; }

        public uint BytesPerSector { get; set; }
    }
}
