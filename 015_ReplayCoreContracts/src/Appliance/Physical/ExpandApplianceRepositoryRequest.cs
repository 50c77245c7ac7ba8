/*
 * Pairs a repository id with virtual disk creation parameters for expanding that repository.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Appliance;

namespace Replay.Core.Contracts.Appliance.Physical
{
    /// <summary>
    /// A request to expand appliance repository
    /// </summary>
    [Serializable]
    [DataContract(Name = "expandApplianceRepositoryRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    [Description("A request to expand appliance repository")]
    public sealed class ExpandApplianceRepositoryRequest
    {
        /// <summary>
        /// A string, as in RepositoryCreationOrExtendRequest.Id, and no format is checked here.
        /// </summary>
        [DataMember(Name = "repositoryId")]
        public String RepositoryId
        {
            get;
            set;
        }

        /// <summary>
        /// Both members start null because no constructor supplies defaults.
        /// </summary>
        [DataMember(Name = "virtualDiskCreationParameters")]        
        public VirtualDiskCreationParametersBase VirtualDiskCreationParameters
        {
            get;
            set;
        }
    }
}
