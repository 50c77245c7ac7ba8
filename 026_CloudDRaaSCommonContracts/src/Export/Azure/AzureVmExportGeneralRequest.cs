using System;
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.Export.Azure
{
    /// <summary>
    /// Export of an agent's recovery point to an Azure virtual machine.
    /// </summary>
    [DataContract]
    public class AzureVmExportGeneralRequest
    {
        [DataMember]
        public Guid CoreId { get; set; }

        [DataMember]
        public Guid AgentId { get; set; }
    }
}
