using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Virtualization.ESXi;

namespace Replay.Core.Contracts.VSphere
{
    /// <summary>
    /// Represents a ESX object tree item, which could be e.g.: datacenter, cluster, resource pool, host or virtual machine.
    /// </summary>
    [DataContract(Name = "esxObjectTreeItem", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class EsxObjectTreeItem
    {
        /// <summary>
        /// Gets or sets the object ID.
        /// </summary>
        [DataMember(Name = "id")]
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the object name.
        /// </summary>
        [DataMember(Name = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the ESX type name.
        /// </summary>
        [DataMember(Name = "esxTypeName")]
        public string EsxTypeName { get; set; }

        /// <summary>
        /// Gets or sets the object URI.
        /// This property has to be used in order to compare whether two ESX server agents are equal, especially in VirtualCenter scenario.
        /// </summary>
        [DataMember(Name = "uri")]
        public Uri Uri { get; set; }

        /// <summary>
        /// Gets or sets the child objects.
        /// </summary>
        [DataMember(Name = "children")]
        public EsxObjectTreeItemCollection Children { get; set; }

        /// <summary>
        /// Gets or sets protection status, that is visible to client as object with the agent autoprotection (if not explicitly protected).
        /// </summary>
        [DataMember(Name = "autoProtectionStatus")]
        public ProtectionStatus AutoProtectionStatus { get; set; }

        /// <summary>
        /// Gets or sets protection status, that is visible to client as object with the agent autoprotection, given explicit protection and given protection exclusion.
        /// </summary>
        [DataMember(Name = "protectionStatus")]
        public ProtectionStatus ProtectionStatus { get; set; }

        /// <summary>
        /// Gets or sets summary of Esx information of this object.
        /// </summary>
        [DataMember(Name = "esxObjectSummary")]
        public EsxObjectBaseSummary EsxObjectSummary { get; set; }
    }
}
