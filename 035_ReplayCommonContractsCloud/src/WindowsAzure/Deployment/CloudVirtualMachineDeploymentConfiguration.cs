/*
 * Is the abstract base for a virtual machine deployment request, carrying the machine name and the
 * cloud account ID. KnownType lets a data-contract serializer read WindowsDeploymentConfiguration
 * wherever this base type is declared.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Cloud.WindowsAzure.Deployment
{
    [DataContract(Name = "cloudVirtualMachineDeploymentConfiguration", Namespace = "http://backupservice.example/management/api/2010/05")]
    [Description("Data contract that contains a virtual machine base specification")]
    [KnownType(typeof(WindowsDeploymentConfiguration))]
    [Serializable]
    public abstract class CloudVirtualMachineDeploymentConfiguration
    {
        /// <summary>
        /// Protected, so only subclasses create instances.
        /// </summary>
        protected CloudVirtualMachineDeploymentConfiguration()
        {
        }

        [DataMember(Name = "virtualMachineName")]
        [Description("A virtual machine name")]
        public string VirtualMachineName { get; set; }

        [DataMember(Name = "cloudAccountId")]
        [Description("Cloud account identifier")]
        public Guid CloudAccountId { get; set; }
    }
}
