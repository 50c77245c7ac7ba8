using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Appliance.VirtualDiskContent.Repository
{
    /// <summary>
    /// Contains content provisioning parameters specific to repository type
    /// </summary>
    [KnownType(typeof(DvmRepositorySpecificContentParameters))]
    [DataContract(Name = "repositoryTypeSpecificContentParameters", Namespace = "http://ralridor.com/management/api/2010/05")]
    [Serializable]
    public abstract class RepositoryTypeSpecificContentParameters
    {
    }
}
