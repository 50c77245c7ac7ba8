/*
 * Data contract for one ESX server, holding its address, port, display name and the tree of
 * folders under it.
 */
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Virtualization.ESXi
{
    [DataContract(Name = "esxServerFoldersSummary", Namespace = MasterProtocol.Namespace)]
    public class EsxServerFoldersSummary
    {
        public EsxServerFoldersSummary()
        {
            // Folders has a private setter, so this empty collection is what callers add folders
            // to.
            Folders = new EsxFolderSummaryCollection();
        }

        /// <summary>
        /// Server travels under the wire name "name", not "server".
        /// </summary>
        [DataMember(Name = "name")]
        public string Server { get; set; }

        [DataMember(Name = "port")]
        public int Port { get; set; }

        [DataMember(Name = "displayName")]
        public string DisplayName { get; set; }

        [DataMember(Name = "folders")]
        public EsxFolderSummaryCollection Folders { get; private set; }
    }
}
