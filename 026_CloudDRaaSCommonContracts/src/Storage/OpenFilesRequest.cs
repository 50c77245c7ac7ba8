using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cloud.DRaaS.Common.Contracts.ClientIdentification;

namespace Cloud.DRaaS.Common.Contracts.Storage
{
    [DataContract]
    public class OpenFilesRequest
    {
        [DataMember]
        public List<OpenFileRequest> OpenFileRequests { get; set; }

        [DataMember]
        public ClientId ClientId { get; set; }

        [DataMember]
        public Guid OperationId { get; set; }

        [DataMember]
        public bool IsRetry { get; set; }
    }
}
