/*
 * Data contract carrying two boolean flags, both serialized, for a file close request.
 */
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.StorageService.Client
{
    [DataContract]
    public class CloseFileRequest
    {
        [DataMember]
        public bool CommitChanges { get; set; }

        [DataMember]
        public bool ResetCorruptionBitmap { get; set; }
    }
}
