/*
 * Wraps a shared seed job request together with the Guid of the account it targets, so both travel
 * as one data contract message.
 */
namespace Replay.Core.Contracts.AmazonSeeding
{
    using System;
    using System.Runtime.Serialization;

    using Replay.Common.Contracts.Cloud.Amazon.Seeding;

    [Serializable]
    [DataContract(Name = "amazonSeedJobRequest", Namespace = Namespaces.ReplayCoreTypesNamespace)]
    public class AmazonSeedJobRequest
    {
        [DataMember(Name = "accountId")]
        public Guid AccountId { get; set; }

        [DataMember(Name = "request")]
        public SeedJobRequest Request { get; set; }
    }
}
