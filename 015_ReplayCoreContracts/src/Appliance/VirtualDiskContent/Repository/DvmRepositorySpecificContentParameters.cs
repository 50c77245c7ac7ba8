using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Appliance.VirtualDiskContent.Repository
{
    /// <summary>
    /// DVM repository specific content params 
    /// </summary>
    [DataContract(Name = "dvmRepositorySpecificContentParameters", Namespace = "http://ralridor.com/management/api/2010/05")]
    [Serializable]    
    public sealed class DvmRepositorySpecificContentParameters : RepositoryTypeSpecificContentParameters
    {
    }
}
