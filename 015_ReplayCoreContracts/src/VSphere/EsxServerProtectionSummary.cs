using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Virtualization.ESXi;

namespace Replay.Core.Contracts.VSphere
{
    /// <summary>
    /// Represents a ESX server protection summary.
    /// </summary>
    [DataContract(Name = "esxServerProtectionSummary", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class EsxServerProtectionSummary
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EsxServerProtectionSummary"/> class.
        /// </summary>
        public EsxServerProtectionSummary()
        {
            // Starts empty. The setter is private, so callers add hosts to this collection rather
            // than replace it.
            NotSupportedEsxHosts = new EsxHostSystemSummaryCollection();
        }
        
        /// <summary>
        /// Gets or sets the ESX server agent ID.
        /// </summary>
        [DataMember(Name = "agentId")]
        public Guid AgentId { get; set; }

        /// <summary>
        /// Gets or sets the backup server host name.
        /// </summary>
        [DataMember(Name = "serverName")]
        public string ServerName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether merge child hosts jobs were finished.
        /// </summary>
        [DataMember(Name = "mergeChildHostsRequired")]
        public bool MergeChildHostsRequired { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating wether the hosts is administrated by vCenter.
        /// </summary>
        [DataMember(Name = "isProtectedByVcenter")]
        public bool IsProtectedByVcenter { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether virtual machines are configurable by vCenter.
        /// </summary>
        [DataMember(Name = "isManagedByVcenter")]
        public bool IsManagedByVcenter { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether virtual machines may need an update.
        /// </summary>
        [DataMember(Name = "isNeedUpdate")]
        public bool IsNeedUpdate { get; set; }
        
        /// <summary>
        /// Holds information about the hosts are not supported for Esx agents, or Esx host agents without child virtual machine agents.
        /// </summary>
        [DataMember(Name = "notSupportedEsxHosts")]
        public EsxHostSystemSummaryCollection NotSupportedEsxHosts { get; private set; }
    }
}
