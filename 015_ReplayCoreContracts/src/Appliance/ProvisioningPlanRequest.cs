/*
 * Abstract data-contract base for provisioning plan requests. The KnownType attribute lets the
 * serializer carry a VirtualApplianceProvisioningPlanRequest wherever this base type is declared.
 */
using Replay.Core.Contracts.Appliance.Virtual;
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Appliance
{
    [Serializable]
    [DataContract(Name = "provisioningPlanRequest", Namespace = ReplayConstants.DataContractNamespace)]
    [KnownType(typeof(VirtualApplianceProvisioningPlanRequest))]
    public abstract class ProvisioningPlanRequest
    {
        protected ProvisioningPlanRequest()
        {
        }
    }
}
