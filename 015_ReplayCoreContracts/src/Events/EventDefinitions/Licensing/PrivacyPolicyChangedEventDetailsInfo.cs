using System.Runtime.Serialization;
using Replay.Core.Contracts.Licensing;

namespace Replay.Core.Contracts.Events.EventDefinitions.Licensing
{
    /// <summary>
    /// Event info for PrivacyPolicyChangedEvent event
    /// </summary>
    [DataContract(Name = "privacyPolicyChangedEventDetails", Namespace = EventManagement.TargetNamespace)]
    public class PrivacyPolicyChangedEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// Gets or sets policy, about NA's participation in
        ///     Replay Quality Improvement Program
        /// </summary>
        [DataMember(Name = "privacyPolicy")]
        public PrivacyPolicy PrivacyPolicy { get; set; }
    }
}
