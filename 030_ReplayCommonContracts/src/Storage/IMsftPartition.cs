namespace Replay.Common.Contracts.Storage
{
    using System.Collections.Generic;

    /// <summary>
    /// Wrapper over an MSFT_Partition storage object.
    /// </summary>
    public interface IMsftPartition : IMsftObject
    {
        IMsftDisk Disk { get; }
        
        ulong Size { get; }

        uint PartitionNumber { get; }

        /// <summary>
        /// Check HasDriveLetter before using DriveLetter.
        /// </summary>
        string DriveLetter { get; }

        string MbrType { get; }

        string GptType { get; }

        IEnumerable<string> AccessPaths { get; }

        bool HasDriveLetter { get; }

        bool IsOnline { get; }

        /// <summary>
        /// Offset is the byte position from the start of the disk.
        /// </summary>
        ulong Offset { get; }

        bool IsActive { get; }

        bool IsBoot { get; }

        string Guid { get; }

        /// <summary>
        /// Returns the volume on this partition.
        /// </summary>
        IMsftVolume GetVolume();

        /// <summary>
        /// Makes a partition online.
        /// </summary>
        void BringOnline();

        /// <summary>
        /// Sets the access path of a partition.
        /// </summary>
        /// <remarks>
        /// This method might fail if the referenced disk is not online.
        /// </remarks>
        /// <param name="accessPath">The access path of the partition.</param>
        void AddAccessPath(string accessPath);

        /// <summary>
        /// Removes the access path of a partition.
        /// </summary>
        /// <remarks>
        /// This method might fail if the referenced disk is not online.
        /// </remarks>
        /// <param name="accessPath">The access path of the partition.</param>
        void RemoveAccessPath(string accessPath);

        /// <summary>
        /// Adds an access path of a next available drive letter to a partition.
        /// </summary>
        /// <returns>The assigned drive letter.</returns>
        string AssignDriveLetter();

        /// <summary>
        /// Removes the drive letter from a partition.
        /// </summary>
        void RemoveDriveLetter();

        /// <summary>
        /// Disables the attempt to automatically assign drive letters (or corresponding NTFS mount points) to the partition.
        /// </summary>
        void DisableDefaultDriveLetter();

        /// <summary>
        /// Gets a partition summary.
        /// </summary>
        MsftPartitionSummary GetPartitionSummary();
    }
}
