/*
 * Encryption key event payload holding a key name, the affected agent ids and, when built with the
 * longer constructor, a localized status string and a reason.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

using Replay.Core.Contracts.Encryption;
using Replay.Localization.Base.Contracts;

namespace Replay.Core.Contracts.Events.EventDefinitions.Security
{
    [DataContract(Name = "securityEventsDetailsInfo", Namespace = "http://vendor.example/management/api/2010/05")]
    public class SecurityEventsDetailsInfo : EventDetailsInfo
    {
        [DataMember(Name = "encryptionKeyName")]
        public string EncryptionKeyName { get; set; }

        [DataMember(Name = "encryptionKeyStatus")]
        public string EncryptionKeyStatus { get; set; }

        [DataMember(Name = "statusChangeReason")]
        public string StatusChangeReason { get; set; }

        /// <summary>
        /// Leaves EncryptionKeyStatus and StatusChangeReason null, so only the key name and agent
        /// ids hold values.
        /// </summary>
        public SecurityEventsDetailsInfo(string encryptionKeyName, IEnumerable<Guid> agentIds)
        {
            this.EncryptionKeyName = encryptionKeyName;
            this.AgentIds = agentIds;
        }

        public SecurityEventsDetailsInfo(string encryptionKeyName, IEnumerable<Guid> agentIds, EncryptionKeyStatus encryptionKeyStatus, string statusChangeReason)
        {
            this.EncryptionKeyName = encryptionKeyName;
            // The enum is turned into its localized text here, so the stored value is a display
            // string rather than the enum itself.
            this.EncryptionKeyStatus = encryptionKeyStatus.ToLocalizedString();
            this.StatusChangeReason = statusChangeReason;
            this.AgentIds = agentIds;
        }
    }
}
