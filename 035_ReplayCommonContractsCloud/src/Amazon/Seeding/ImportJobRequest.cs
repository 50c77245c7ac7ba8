/*
 * Adds the import target to the seed-job request: bucket, optional prefix, access level, ignore
 * rules and a fixed erase-device flag, each under a data-contract name and a manifest name.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.CollectionDataContracts;

namespace Replay.Common.Contracts.Cloud.Amazon.Seeding
{
    [Serializable]
    [DataContract(Name = "importJobRequest", Namespace = "http://backupservice.example/management/api/2010/05")]
    public class ImportJobRequest : SeedJobRequest
    {
        [DataMember(Name = "accessControl")]
        [ManifestProperty(Name = "acl")]
        public AccessLevel AccessControl { get; set; }

        [DataMember(Name = "bucket", IsRequired = true)]
        [ManifestProperty(Name = "bucket", IsRequired = true)]
        public string Bucket { get; set; }

        /// <summary>
        /// Marked as a collection property, so each rule can be written with the "-" item prefix
        /// under the name ignore.
        /// </summary>
        [DataMember(Name = "ignoreRules")]
        [ManifestCollectionProperty(Name = "ignore", ItemPrefix = "-")]
        public StringCollection IgnoreRules { get; set; }

        [DataMember(Name = "prefix")]
        [ManifestProperty(Name = "prefix")]
        public string Prefix { get; set; }

        /// <summary>
        /// Static, with a getter that always returns true and a setter that discards its value, so
        /// every request reports true.
        /// </summary>
        [DataMember(Name = "EraseDevice")]
        [ManifestProperty(Name = "eraseDevice", IsRequired = true)]
        public static bool EraseDevice { get { return true; } set { } }
    }
}
