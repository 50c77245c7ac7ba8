using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.Storage
{
    [DataContract]
    public class CloseWritableFileRequest : CloseFileRequestBase
    {
        [DataMember]
        public bool CommitChanges { get; set; }

        [DataMember]
        public bool ResetCorruptionBitmap { get; set; }
    }
}
