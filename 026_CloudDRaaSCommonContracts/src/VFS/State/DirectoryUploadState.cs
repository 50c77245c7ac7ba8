/*
 * Serializable progress of a directory upload. It holds the ordered list of entries to send, the
 * index reached so far, the append-blob stream state, and the archive name and directory path.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cloud.DRaaS.Common.Contracts.AzureStorage;

namespace Cloud.DRaaS.Common.Contracts.VFS.State
{
    [DataContract]
    public class DirectoryUploadState
    {
        [DataMember]
        public IList<ReadableEntry> UploadPlan { get; set; }

        /// <summary>
        /// Index into UploadPlan; the plan is an IList, so it keeps its order and the index points
        /// at the same entry after the state is restored.
        /// </summary>
        [DataMember]
        public int LastProcessedEntityIndex { get; set; }

        /// <summary>
        /// This can be obtained from <see cref="IFileUploader.UploadToAppendBlob"/>
        /// </summary>
        [DataMember]
        public AzureStreamInfo StreamState { get; set; }

        [DataMember]
        public string ArchiveName { get; set; }

        [DataMember]
        public string DirectoryPath { get; set; }
    }
}
