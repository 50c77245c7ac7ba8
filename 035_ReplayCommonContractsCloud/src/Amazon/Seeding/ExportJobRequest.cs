/*
 * Adds the two fields an export job needs to the seed-job request, each required in both its
 * serialized form and its manifest form.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Cloud.Amazon.Seeding
{
    [Serializable]
    [DataContract(Name = "exportJobRequest", Namespace = "http://backupservice.example/management/api/2010/05")]
    public class ExportJobRequest : SeedJobRequest
    {
        [DataMember(Name = "fileSystem", IsRequired = true)]
        [ManifestProperty(Name = "fileSystem", IsRequired = true)]
        public FileSystemType FileSystem { get; set; }

        /// <summary>
        /// Appears as options in the data contract but as operations in the manifest.
        /// </summary>
        [DataMember(Name = "options", IsRequired = true)]
        [ManifestProperty(Name = "operations", IsRequired = true)]
        public ExportOperation Options { get; set; }
    }
}
