using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.Storage
{
    [DataContract]
    public class CloseDeletionFilesRequest
    {
        [DataMember]
        public IEnumerable<CloseDeletionFileRequest> CloseFileRequests { get; set; }

        [DataMember]
        public bool IsRetry { get; set; }
    }
}
