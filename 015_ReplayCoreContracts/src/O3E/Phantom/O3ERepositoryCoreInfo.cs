/*
 * Data contract describing a core that uses a repository: the core's identity and host, the
 * repository it uses and whether that repository is online, plus the agents stored there. The
 * explicit Order values 1 to 8 fix the order in which the serializer writes the elements.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.O3E.Phantom
{
    [DataContract(Name = "o3ePhantomRepositoryCoreInfo", Namespace = CoreContractsGlobalConstants.ManagementApi2010Namespace)]
    public class O3ERepositoryCoreInfo
    {
        public O3ERepositoryCoreInfo()
        {            
            // Agents starts empty for new objects, but the serializer skips constructors, so a
            // payload without agents yields null.
            Agents = new O3ERepositoryStoredAgentInfoCollection();
        }

        [DataMember(Name = "coreId", Order = 1)]
        public Guid CoreId { get; set; }

        [DataMember(Name = "hostName", Order = 2)]
        public String HostName { get; set; }
                
        [DataMember(Name = "RepositoryName", Order = 3)]
        public String RepositoryName { get; set; }

        [DataMember(Name = "repositoryId", Order = 4)]
        public Guid RepositoryId { get; set; }

        [DataMember(Name = "agents", Order = 5)]        
        public O3ERepositoryStoredAgentInfoCollection Agents { get; set; }

        /// <summary>
        /// Indicates is repository online or not.
        /// </summary>
        [DataMember(Name = "online", Order = 6)]
        public Boolean Online { get; set; }

        [DataMember(Name = "coreName", Order = 7)]
        public String CoreName { get; set; }

        [DataMember(Name = "repositoryComment", Order = 8)]
        public String RepositoryComment { get; set; }
    }
}
