/*
 * Extends instance credentials with a virtual server name. Equality and hashing are inherited from
 * the parent, so this name plays no part in them.
 */
namespace Replay.Common.Contracts.Metadata.Sql
{
  using global::System;
  using global::System.Runtime.Serialization;

  [Serializable]
  [DataContract(Name = "virtualInstanceCredentials", Namespace = "http://ralridor.com/management/api/2010/05")]
  public class VirtualInstanceCredentials : InstanceCredentials
  {
    [DataMember(Name = "virtualServerName")]
    public string VirtualServerName { get; set; }
  }
}
