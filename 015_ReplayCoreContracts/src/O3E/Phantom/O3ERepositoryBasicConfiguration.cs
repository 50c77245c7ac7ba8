/*
 * Holds the settings that the repository configuration and info contracts share: identity,
 * placement on a server, a concurrency limit, low-level settings and a free-text comment. The
 * KnownType attributes let the data contract serializer accept the listed types wherever this base
 * type is declared.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Replay.Common.O3E.Phantom.Contracts;
using System;

namespace Replay.Core.Contracts.O3E.Phantom
{
    [Serializable]
    [DataContract(Name = "o3ePhantomRepositoryBasicConfiguration", Namespace = CoreContractsGlobalConstants.ManagementApi2010Namespace)]
    [KnownType(typeof(O3ERepositoryBackupConfiguration))]
    [KnownType(typeof(O3ERepositoryConfiguration))]
    [KnownType(typeof(Core.Contracts.StatusSummary.RepositoryDashboardInfo))]
    [KnownType(typeof(O3ERepositoryInfo))]
    public class O3ERepositoryBasicConfiguration
    {
        public O3ERepositoryBasicConfiguration()
        {
            // The default of 64 applies only to objects built with new: the data contract
            // serializer does not run constructors, so a deserialized object keeps the payload
            // value, or 0 if the member is absent.
            MaxConcurrentOperations = 64;
            // A new object gets a non-null low-level configuration here, but a deserialized one is
            // null when the payload omits it, because this constructor is skipped.
            LowLevelConfiguration = new O3ELowLevelConfiguration();
        }
        
        [DataMember(Name = "id")]
        public Guid Id { get; set; }

        [DataMember(Name = "displayName")]
        public string DisplayName { get; set; }
               
        /// <summary>
        /// Id of the o3e server where this repository is located if it lacal or belongs to this agent server.
        /// </summary>
        [DataMember(Name = "serverId")]
        public Guid ServerId { get; set; }        

        /// <summary>
        /// Max o3e connections force for this repository
        /// </summary>
        [DataMember(Name = "maxConcurrentOperations")]        
        public uint MaxConcurrentOperations { get; set; }

        [DataMember(Name = "pathOnServer")]
        public O3ERepositoryPath PathOnServer { get; set; }

        [DataMember(Name = "lowLevelConfiguration")]
        public O3ELowLevelConfiguration LowLevelConfiguration { get; set; }
                
        [DataMember(Name = "comment")]
        [DataType(DataType.MultilineText)]
        public string Comment { get; set; }
    }
}
