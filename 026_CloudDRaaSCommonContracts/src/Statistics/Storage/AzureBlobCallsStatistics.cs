/*
 * Carries one unsigned 64-bit total per named blob storage operation, covering block, container,
 * directory and page blob operations. Each value is left out of serialized output while zero, so a
 * receiver cannot tell an omitted operation from one whose total is zero.
 */
namespace Cloud.DRaaS.Common.Contracts.Statistics.Storage
{
    using System.Runtime.Serialization;

    [DataContract(Name = "AzureBlobCallsStatistics", Namespace = Core.CoreConstants.DataContractNamespace)]
    public class AzureBlobCallsStatistics
    {
        /// <summary>
        /// ulong totals never go negative; adding past ulong.MaxValue wraps to zero unless the
        /// updating code runs checked.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public ulong UploadBlockAsync { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public ulong UploadBlockList { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public ulong UploadBlock { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public ulong DownloadBlockList { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public ulong DownloadRangeToStream { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public ulong DeleteBlob { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public ulong ContainerCreateIfNotExists { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public ulong GetDirectoryReference { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public ulong DirectoryIsValid { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public ulong DirectoryListBlobs { get; set; }

        /// <summary>
        /// Page blob entries start here; AzureCallsStatistics nests this object, and
        /// SnapshotWriteSessionStatistics nests that one in turn.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public ulong GetPageBlobReference { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public ulong PageBlobCreate { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public ulong PageBlobExists { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public ulong DeletePageBlobIfExists { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public ulong PageBlobDownloadAttributes { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public ulong PageBlobDownloadRangeToStream { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public ulong PageBlobResize { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public ulong PageBlobUploadPages { get; set; }
    }
}
