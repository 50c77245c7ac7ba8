using System.Runtime.Serialization;

namespace Replay.Core.Contracts.CredentialsVault
{
    /// <summary>
    /// Has no DataContract attribute, so the DataMember names apply only when a serializer honours
    /// them on a type without one.
    /// </summary>
    public class CredentialsAccountConnectedSystem
    {
        [DataMember(Name = "id")]
        public string Id { get; set; }

        [DataMember(Name = "displayName")]
        public string DisplayName { get; set; }
    }
}
