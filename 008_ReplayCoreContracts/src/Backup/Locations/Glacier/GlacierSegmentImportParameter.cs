/*
 * One entry per data file: the data file id, the id of a Glacier retrieval job and the retrieval
 * tier requested. AmazonCloudBackupLocation holds a collection of these entries.
 */
using System;
using System.Runtime.Serialization;

using Replay.Common.Contracts.Cloud.Amazon.Glacier;

namespace Replay.Core.Contracts.Backup.Locations.Glacier
{
    [Serializable]
    [DataContract(Name = "amazonSegmentImportParameter", Namespace = GlobalConstants.Namespace)]
    public class GlacierSegmentImportParameter
    {
        [DataMember(Name = "dataFileId")]
        public string DataFileId { get; set; }

        [DataMember(Name = "glacierRetrievalJobId")]
        public string GlacierRetrievalJobId { get; set; }

        [DataMember(Name = "glacierRetrievalTier")]
        public AmazonGlacierTier GlacierRetrievalTier { get; set; }
    }
}
