namespace Replay.Common.Contracts.Storage
{
    /// <summary>
    /// Wrapper over an MSFT_Volume storage object; sizes are in bytes.
    /// </summary>
    public interface IMsftVolume : IMsftObject
    {
        IMsftPartition Partition { get; }

        long SizeRemaining { get; }

        long Size { get; }

        VolumeDriveType VolumeDriveType { get; }

        string ObjectId { get; }

        string FileSystemLabel { get; }

        string VolumeGuidName { get; }

        /// <summary>
        /// <para>
        /// Formats a volume with the specified label and fat32 as file system.
        /// </para>
        /// <para>
        /// We had discovered that during the format operation using Wmi for Win8 NTFS is not supported.
        /// </para>
        /// </summary>
        /// <param name="label">The specified file system label.</param>
        void Format(string label);

        /// <summary>
        /// Formats a volume.
        /// </summary>
        /// <param name="label">New file system label of the volume to be formatted.</param>
        /// <param name="fileSystem">Specifies the file system of the new volume.</param>
        void Format(string label, string fileSystem);
        
        /// <summary>
        /// Gets a volume summary.
        /// </summary>
        MsftVolumeSummary GetVolumeSummary();
    }
}
