/*
 * Carries a repository's id and name, plus an optional reason, as event details.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.R3
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "rdsRepositoryEventDetailsInfo", Namespace = EventConsts.NameSpace)]
    public class R3RepositoryEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// RepositoryId is not declared in this class, so this assignment fills an inherited
        /// member.
        /// </summary>
        public R3RepositoryEventDetailsInfo(Guid repositoryId, string repositoryName)
        {
            RepositoryId = repositoryId;
            RepositoryName = repositoryName;
        }

        [DataMember(Name = "repositoryName")]
        public string RepositoryName { get; set; }

        /// <summary>
        /// EmitDefaultValue false drops Reason from the serialized output while it is null.
        /// </summary>
        [DataMember(Name = "reason", EmitDefaultValue = false)]
        public string Reason { get; set; }
    }
}
