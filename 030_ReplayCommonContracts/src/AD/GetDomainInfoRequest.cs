/*
 * Request contract that adds a domain to the credentials inherited from BaseCredentials.
 */
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata;

namespace Replay.Common.Contracts.AD
{
    [DataContract(Name = "getDomainInfoRequest", Namespace = Constants.ManagementRoot)]
    public class GetDomainInfoRequest : BaseCredentials
    {
        /// <summary>
        /// The property is named DomainAddress in code but travels on the wire as "domainName".
        /// </summary>
        [DataMember(Name = "domainName")]
        public string DomainAddress { get; set; }
    }
}
