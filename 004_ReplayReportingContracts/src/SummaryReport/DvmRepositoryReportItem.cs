using System;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Replay.Reporting.Contracts.SummaryReport
{
    /// <summary>
    /// DvmRepositoryReport.
    /// </summary>
    [DataContract(Name = "dvmRepositoryReportItem", Namespace = "http://reporting.example/management/api/2010/05")]
    public class DvmRepositoryReportItem
    {
        
        /// <summary>
        /// Default constructor.
        /// </summary>
        public DvmRepositoryReportItem()
        {
            // The path collection is created here because its setter is private, so callers add
            // paths to it rather than replace it. DataContractSerializer skips constructors, so
            // after deserialization the property holds whatever the payload carried.
            this.RepositoryPathCollection = new RepositoryPathCollection();
        }

        /// <summary>
        /// Gets or sets the repository Id.
        /// </summary>
        [DataMember(Name = "repositoryId")]
        public Guid RepositoryId { get; set; }

        /// <summary>
        /// Gets or sets the name of the repository.
        /// </summary>
        [DataMember(Name = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the total capacity of the repository.
        /// </summary>
        [DataMember(Name = "totalCapacity")]
        public ulong TotalCapacity { get; set; }

        /// <summary>
        /// Gets or sets the available space available in the repository.
        /// </summary>
        [DataMember(Name = "totalAvailable")]
        public ulong TotalAvailable { get; set; }

        /// <summary>
        /// Gets or sets the compression ratio.
        /// </summary>
        [DataMember(Name = "compressionRatio")]
        public double CompressionRatio { get; set; }

        /// <summary>
        /// Gets or sets the repository path collection.
        /// </summary>
        [DataMember(Name = "repositoryPaths")]
        public RepositoryPathCollection RepositoryPathCollection { get; private set; }

    }
}
