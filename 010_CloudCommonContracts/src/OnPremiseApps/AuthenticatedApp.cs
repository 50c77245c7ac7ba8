/*
 * Data contract carrying an app id, a name and two DateTimeOffset bounds, NotBefore and NotAfter.
 */
namespace Cloud.Common.Contracts.OnPremiseApps
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Both sides must use this contract namespace or the members will not bind.
    /// </summary>
    [DataContract(Namespace = "http://contracts.example/v7/2016/03")]
    public class AuthenticatedApp
    {
        [DataMember]
        public Guid AppId { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public DateTimeOffset NotBefore { get; set; }

        [DataMember]
        public DateTimeOffset NotAfter { get; set; }
    }
}
