/*
 * Settings for relocating data: the scope to relocate, expressed as a RetentionDuration, and the
 * target repository id.
 */
using System;
using System.Runtime.Serialization;

using Replay.Core.Contracts.Rollup;

namespace Replay.Core.Contracts.O3E.Relocating
{
    [Serializable]
    [DataContract(Name = "relocationConfiguration", Namespace = GlobalConstants.Namespace)]
    public class RelocationConfiguration
    {
        [DataMember(Name = "relocationScope")]
        public RetentionDuration RelocationScope { get; set; }
        
        [DataMember(Name = "targetRepositoryId")]
        public Guid TargetRepositoryId { get; set; }

        /// <summary>
        /// Has no DataMember, so it isn't serialized and isn't kept in step with
        /// TargetRepositoryId.
        /// </summary>
        public string TargetRepositoryIdString { get; set; }
    }
}
