/*
 * Data and metadata locations of one repository path, with its size. RepositoryPathCollection
 * serializes a list of these as repositoryPath elements.
 */
namespace Replay.Reporting.Contracts.SummaryReport
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "repositoryPath", Namespace = ManagementNamespace.Namespace)]
    public class RepositoryPath
    {
        [DataMember(Name = "dataPath")]
        public string DataPath { get; set; }

        [DataMember(Name = "metadataPath")]
        public string MetadataPath { get; set; }

        [DataMember(Name = "size")]
        public UInt64 Size { get; set; }
    }
}
