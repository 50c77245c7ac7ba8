/*
 * Marks a health status as the storage provisioning component.
 * ApplianceHealthStatus.ProvisioningHealth holds this type and folds its Status into the
 * appliance's overall status.
 */
using System.Runtime.Serialization;
using Replay.Core.Contracts.Appliance.Jobs;
using System.ComponentModel;

namespace Replay.Core.Contracts.Appliance.Health
{
    /// <summary>
    /// Contains the information about current storage provisioning component status
    /// </summary>
    [DataContract(Name = "provisioningHealthStatus", Namespace = "http://ralridor.com/management/api/2010/05")]
    [Description("Contains the information about current storage provisioning component status")]
    public sealed class ProvisioningHealthStatus : HealthStatusBase
    {
        public override HealthStatusComponentType Component
        {
            get
            {
                // Fixed per type and not serialized, so the runtime type decides the value.
                return HealthStatusComponentType.Provisioning;
            }
        }
    }
}
