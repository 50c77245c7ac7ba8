/*
 * Adds the hypervisor storage status to the common appliance health and folds it into the overall
 * status.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Appliance.Health;

namespace Replay.Core.Contracts.Appliance.Virtual
{
    [DataContract(Name = "virtualApplianceHealthStatus", Namespace = "http://ralridor.com/management/api/2010/05")]
    [Description("Virtual appliance specific statuses")]
    [Serializable]
    public sealed class VirtualApplianceHealthStatus : ApplianceHealthStatus
    {
        /// <summary>
        /// Gets or sets the hypervisor hardware health status
        /// </summary>
        [DataMember(Name = "hypervisorStorageHealth")]
        [Description("Hypervisor hardware health status")]
        public HypervisorStorageHealthStatus HypervisorStorageHealth { get; set; }

        /// <summary>
        /// Starts from the base result, which already covers provisioning, then adds the hypervisor
        /// status. Any Error or Critical gives Error; otherwise the largest enum value wins. For
        /// example, a Critical hypervisor status yields Error, never Critical, and a null
        /// hypervisor leaves the base result unchanged.
        /// </summary>
        public override HealthStatus ApplianceOverallStatus
        {
            get
            {
                var statusCollection = new List<HealthStatus> { base.ApplianceOverallStatus };

                if (HypervisorStorageHealth != null)
                {
                    statusCollection.Add(HypervisorStorageHealth.Status);
                }

                return statusCollection.Any(s => s == HealthStatus.Error || s == HealthStatus.Critical) ? HealthStatus.Error : statusCollection.Max();
            }
        }
    }
}
