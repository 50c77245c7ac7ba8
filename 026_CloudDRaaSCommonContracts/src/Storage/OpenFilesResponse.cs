using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.Storage
{
    [DataContract]
    public class OpenFilesResponse
    {
        [DataMember]
        public bool Success { get; set; }

        [DataMember]
        public List<FileHandleId> FileHandles { get; set; }

        [DataMember]
        public string FailureMessage { get; set; }
    }
}
