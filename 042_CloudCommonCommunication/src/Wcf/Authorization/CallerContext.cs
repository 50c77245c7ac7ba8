using System;
using System.Runtime.Serialization;

namespace Cloud.Common.Communication.Wcf.Authorization
{
    /// <summary>
    /// Carries all context needed to evaluate the execution permissions.
    /// </summary>
    [DataContract(Namespace = "http://contracts.example/v7/2016/03")]
    public class CallerContext
    {
        /// <summary>
        /// Internal calls in CloudServiceExtensions set this false. AccountId is null unless an
        /// account-scoped overload is used.
        /// </summary>
        [DataMember]
        public bool IsUserContext { get; set; }
        [DataMember]
        public string CallerId { get; set; }
        [DataMember]
        public Guid? AccountId { get; set; }
    }
}
