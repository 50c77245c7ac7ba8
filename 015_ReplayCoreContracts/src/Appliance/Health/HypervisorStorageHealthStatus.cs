/*
 * Marks a health status as belonging to the hypervisor host; it adds no data, only a fixed
 * component value.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Appliance.Health
{
    /// <summary>
    /// Contains the information about current hypervisor component status
    /// </summary>
    [DataContract(Name = "hypervisorStorageHealthStatus", Namespace = "http://ralridor.com/management/api/2010/05")]
    public sealed class HypervisorStorageHealthStatus : HealthStatusBase
    {
        public override HealthStatusComponentType Component
        {
            get
            {
                // Constant and unserialized, so it survives any round trip.
                return HealthStatusComponentType.HypervisorHost;
            }
        }
    }
}
