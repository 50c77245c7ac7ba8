/*
 * Data contract describing a domain and one of its domain controllers. Each property is serialized
 * under the camel-case name given in its DataMember attribute.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.AD
{
    [DataContract(Name = "domainInfo", Namespace = Constants.ManagementRoot)]
    public class DomainInfo
    {
        [DataMember(Name = "domainControllerName")]
        public string DomainControllerName { get; set; }

        [DataMember(Name = "domainControllerAddress")]
        public string DomainControllerAddress { get; set; }

        [DataMember(Name = "domainGuid")]
        public Guid DomainGuid { get; set; }

        [DataMember(Name = "domainName")]
        public string DomainName { get; set; }

        /// <summary>
        /// Raw unsigned bit field, passed through as is; this contract gives its bits no meaning.
        /// </summary>
        [DataMember(Name = "flags")]
        public uint Flags { get; set; }
    }
}
