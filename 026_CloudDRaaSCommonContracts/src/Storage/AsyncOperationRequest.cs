using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.Storage
{
    [DataContract]
    public class AsyncOperationRequest
    {
        [DataMember]
        public Guid OperationId { get; set; }

        [DataMember]
        public IEnumerable<Guid> FileHandleIds { get; set; }

        [DataMember]
        public bool IsRetry { get; set; }
    }
}
