/*
 * Data-contract request whose only content is a new Uri for a core.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication
{ 
    [DataContract(Name = "updateCoreSettingsRequest", Namespace = Constants.ManagementNamespace)]
    public class UpdateCoreSettingsRequest
    {
        [DataMember(Name = "uri")]
        public Uri Uri { get; set; }
    }
}
