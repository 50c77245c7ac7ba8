using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Appliance.Health
{
    /// <summary>
    /// Lets the serializer accept the virtual subclass wherever this abstract type appears in a
    /// contract; removing it makes virtual statuses fail to deserialize.
    /// </summary>
    [KnownType(typeof(Replay.Core.Contracts.Appliance.Virtual.VirtualApplianceHealthStatus))] // do not remove, used with DataContractSerializer in WCF 
    [DataContract(Name = "applianceHealthStatus", Namespace = "http://ralridor.com/management/api/2010/05")]
    [Serializable]
    [Description("Contains the information about the statuses of Appliance components which are common for virtual and physical")]
    public abstract class ApplianceHealthStatus
    {
        /// <summary>
        /// Gets the overall status of the appliance (does not take into account Virtual Machines status)
        /// </summary>
        [Description("Represents the overall status. Does not take into account Virtual Machines status")]
        public virtual HealthStatus ApplianceOverallStatus
        {
            get
            {
                // Seeding with Ok keeps Max() from throwing on an empty list when provisioning
                // health is absent.
                var statusCollection = new List<HealthStatus> { HealthStatus.Ok };

                if (ProvisioningHealth != null)
                {
                    statusCollection.Add(ProvisioningHealth.Status);
                }

                // Error and Critical both collapse to Error, so Critical never escapes this
                // getter; otherwise the highest enum value wins, e.g. {Ok, Warning} gives Warning
                // if Warning ranks above Ok.
                return statusCollection.Any(s => s == HealthStatus.Error || s == HealthStatus.Critical) ? HealthStatus.Error : statusCollection.Max();
            }
        }

        /// <summary>
        /// Gets or sets the storage provisioning health status
        /// </summary>
        [DataMember(Name = "provisioningHealth")]
        [Description("Storage Provisioning health status")]
        public ProvisioningHealthStatus ProvisioningHealth { get; set; }
    }
}
