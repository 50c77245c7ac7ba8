using System.Runtime.Serialization;
using Replay.Common.Contracts.Virtualization.ESXi;
using Replay.Common.Contracts.Virtualization.VSphereApi;

namespace Replay.Core.Contracts.VSphere
{
    /// <summary>
    /// Represents a request for returning descendant objects in specific datacenter, representing tree of items
    /// in VI client folder view.
    /// </summary>
    [DataContract(Name = "esxServerObjectDescendantsRequest", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class EsxServerObjectDescendantsRequest : EsxServerSummaryRequest
    {
        /// <summary>
        /// Gets or sets datacenter ID. Parent object
        /// </summary>
        [DataMember(Name = "parentId")]
        public string ParentId { get; set; }

        /// <summary>
        /// Gets or sets the depth of child's hierarchy. Zero value means no descendants are returned.
        /// </summary>
        [DataMember(Name = "descendantsLevels")]
        public int DescendantsLevels { get; set; }

        /// <summary>
        /// Gets or sets the value indicating whether to return object hierarchy or flat list of objects.
        /// VmsAndTemplates implies hierarchy usage and returns vms and templates with physical hierarchy.
        /// </summary>
        [DataMember(Name = "inventoryViewKind")]
        public InventoryViewKind InventoryViewKind { get; set; }
        
        /// <summary>
        /// Gets or sets the filter applied to the returned object summaries.
        /// </summary>
        [DataMember(Name = "summaryFilter")]
        public EsxServerObjectSummaryFilters SummaryFilter { get; set; }
    }
}
