using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Appliance
{
    [Serializable]
    [DataContract(Name = "provisioningPlan", Namespace = ReplayConstants.DataContractNamespace)]
    public class ProvisioningPlan
    {
        /// <summary>
        /// Gets or sets the estimated required size of the repository to hold all the backups of all the protected volumes, specified in the provisioning plan request
        /// </summary>
        [DataMember(Name="repositoryMinSize")]
        public ulong RepositoryMinSize { get; set; }

        /// <summary>
        /// Marks whether the repository size is fixed, as opposed to the estimated minimum given in
        /// RepositoryMinSize.
        /// </summary>
        [DataMember (Name="isRepositorySizeFixed")]
        public bool IsRepositorySizeFixed { get; set; }
    }
}
