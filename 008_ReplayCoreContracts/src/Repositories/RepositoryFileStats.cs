using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.DedupeVolumeManager;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// This is the file's stats of the repository.
    /// </summary>
    [DataContract(Name = "reposFileStats", Namespace = "http://contracts.example/management/api/2010/05")]
    public class RepositoryFileStats
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RepositoryFileStats"/> class. 
        /// Used for deserialization.
        /// </summary>
        public RepositoryFileStats()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RepositoryFileStats"/> class.
        /// </summary>
        /// <param name="fileSystemStatistics">
        /// Dedupe volume's file system stat to populate the contract with.
        /// </param>
        public RepositoryFileStats(IFileSystemStatistics fileSystemStatistics)
        {
            // Copies every counter one to one from the dedupe volume statistics; a null argument
            // throws NullReferenceException.
            this.AllocatedSectors = fileSystemStatistics.AllocatedSectors;
            this.AllocatedBytes = fileSystemStatistics.AllocatedBytes;
            this.AllocatedRecords = fileSystemStatistics.AllocatedRecords;
            this.AverageRecordSize = fileSystemStatistics.AverageRecordSize;
            this.SectorSize = fileSystemStatistics.SectorSize;
            // FileSystemDeviceId is a ushort, so the source value must fit 0 to 65535 or this
            // assignment depends on the source type.
            this.FileSystemDeviceId = fileSystemStatistics.FileSystemDeviceId;
            // Size and totals are copied as reported with no consistency check, such as
            // AllocatedSectors not exceeding TotalSectors.
            this.Size = fileSystemStatistics.Size;
            this.TotalSectors = fileSystemStatistics.TotalSectors;
            this.TotalRecords = fileSystemStatistics.TotalRecords;
        }

        /// <summary>
        /// Gets or sets the allocated sectors.
        /// </summary>
        [DataMember(Name = "allocatedSectors")]
        public UInt64 AllocatedSectors { get; set; }

        /// <summary>
        /// Gets or sets the allocated bytes.
        /// </summary>
        [DataMember(Name = "allocatedBytes")]
        public UInt64 AllocatedBytes { get; set; }

        /// <summary>
        /// Gets or sets the allocated records.
        /// </summary>
        [DataMember(Name = "allocatedRecords")]
        public UInt64 AllocatedRecords { get; set; }

        /// <summary>
        /// Gets or sets the average record's size. 
        /// </summary>
        [DataMember(Name = "averageRecordSize")]
        public UInt64 AverageRecordSize { get; set; }

        /// <summary>
        /// Gets or sets the size of each sector.
        /// </summary>
        [DataMember(Name = "sectorSize")]
        public UInt64 SectorSize { get; set; }

        /// <summary>
        /// Gets or sets the file system dev's device unique id.
        /// </summary>
        [DataMember(Name = "fileSystemId")]
        public UInt16 FileSystemDeviceId { get; set; }

        /// <summary>
        /// Gets or sets the size of the repos file.
        /// </summary>
        [DataMember(Name = "size")]
        public UInt64 Size { get; set; }

        /// <summary>
        /// Gets or sets the total number of sectors of the repos file.
        /// </summary>
        [DataMember(Name = "totalSectors")]
        public UInt64 TotalSectors { get; set; }

        /// <summary>
        /// Gets or sets the total number of records of the repos file.
        /// </summary>
        [DataMember(Name = "totalRecords")]
        public UInt64 TotalRecords { get; set; }
    }
}
