using System.Runtime.Serialization;
using Replay.Common.Contracts.Virtualization.ESXi;

namespace Replay.Core.Contracts.VSphere
{
    /// <summary>
    /// Represents a request for finding ESX folder summary.
    /// </summary>
    [DataContract(Name = "findEsxFolderRequest", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class FindEsxFolderRequest : EsxServerSummaryRequest
    {
        /// <summary>
        /// Gets or sets datacenter id when finding host or virtual machine in datacenter's "child" folders
        /// </summary>
        [DataMember(Name = "datacenterId")]
        public string DatacenterId { get; set; }

        /// <summary>
        /// Gets or sets folder id finding host or virtual machine in folder's "child" folders
        /// (one of datacenterId/folderId should be specified).
        /// </summary>
        [DataMember(Name = "folderId")]
        public string FolderId { get; set; }

        /// <summary>
        /// Gets or sets search phrase if clients doesn't know ID and just wants to find by name
        /// </summary>
        [DataMember(Name = "searchPhrase")]
        public string SearchPhrase { get; set; }
    }
}
