/*
 * Figures for one O3E repository: id, name, size, free space, compression ratio and server name.
 * Each is an independent data member, and nothing in this class checks that FreeSpace fits within
 * Size.
 */
namespace Replay.Reporting.Contracts.SummaryReport
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "O3ERepositoryReportItem", Namespace = ManagementNamespace.Namespace)]
    public class O3ERepositoryReportItem
    {
        [DataMember(Name = "repositoryId")]
        public Guid RepositoryId { get; set; }

        [DataMember(Name = "name")]
        public String Name { get; set; }
        
        [DataMember(Name = "size")]
        public UInt64 Size { get; set; }

        [DataMember(Name = "freeSpace")]
        public UInt64 FreeSpace { get; set; }

        [DataMember(Name = "compressionRatio")]
        public Double CompressionRatio { get; set; }

        [DataMember(Name = "server")]
        public String Server { get; set; }
    }
}
