/*
 * Request contract that carries credentials, a domain name and paging counts for listing machines.
 */
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata;

namespace Replay.Common.Contracts.AD
{
    [DataContract(Name = "getMachinesRequest", Namespace = Constants.ManagementRoot)]
    public class GetMachinesRequest : BaseCredentials
    {
        [DataMember(Name = "domainName")]
        public string DomainName { get; set; }

        /// <summary>
        /// Plain ints with no range check in this contract, so zero or negative counts reach the
        /// handler unchanged.
        /// </summary>
        [DataMember(Name = "takeCount")]
        public int TakeCount { get; set; }

        [DataMember(Name = "skipCount")]
        public int SkipCount { get; set; }
    }
}
