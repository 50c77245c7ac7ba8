/*
 * Names the export bucket, optional begin and end markers and a target directory. Each property
 * maps to both a data-contract name and a manifest name.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Cloud.Amazon.Seeding
{
    [Serializable]
    [ManifestClass]
    [DataContract(Name = "exportOperation", Namespace = "http://backupservice.example/management/api/2010/05")]
    public class ExportOperation
    {
        /// <summary>
        /// The manifest name string itself starts with "- ", so it differs from the data-contract
        /// name exportBucket by that prefix.
        /// </summary>
        [DataMember(Name = "exportBucket", IsRequired = true)]
        [ManifestProperty(Name = "- exportBucket", IsRequired = true)]
        public string ExportBucket { get; set; }

        [DataMember(Name = "beginMarker")]
        [ManifestProperty(Name = "beginMarker")]
        public string BeginMarker { get; set; }

        [DataMember(Name = "endMarker")]
        [ManifestProperty(Name = "endMarker")]
        public string EndMarker { get; set; }

        [DataMember(Name = "targetDirectory")]
        [ManifestProperty(Name = "targetDirectory")]
        public string TargetDirectory { get; set; }
    }
}
