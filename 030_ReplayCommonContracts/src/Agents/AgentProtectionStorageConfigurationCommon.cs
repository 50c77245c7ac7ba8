/*
 * Data contract that pairs a repository id with an optional encryption key id for agent protection
 * storage.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Agents
{
    [DataContract(Name = "agentProtectionStorageConfigurationCommon", Namespace = Constants.ManagementRoot)]
    public class AgentProtectionStorageConfigurationCommon
    {
        public AgentProtectionStorageConfigurationCommon()
        {
            // These are already the field defaults. The assignments only make the unset state
            // explicit, and they do not run when DataContractSerializer builds the object, because
            // it skips constructors.
            RepositoryId = Guid.Empty;
            EncryptionKeyId = null;
        }

        public AgentProtectionStorageConfigurationCommon(Guid repositoryId, string encryptionKeyId)
        {
            RepositoryId = repositoryId;
            EncryptionKeyId = encryptionKeyId;
        }

        [DataMember(Name = "repositoryId")]
        public Guid RepositoryId { get; set; }

        [DataMember(Name = "encryptionKeyId")]
        public string EncryptionKeyId { get; set; }
    }
}
