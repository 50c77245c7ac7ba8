/*
 * Holds InstanceCredentials items as a serializable list.
 */
namespace Replay.Common.Contracts.Metadata.Sql
{
  using global::System;
  using global::System.Collections.ObjectModel;
  using global::System.Runtime.Serialization;

  [Serializable]
  [KnownType(typeof(VirtualInstanceCredentials))]
  [KnownType(typeof(InstanceCredentials))]
  [CollectionDataContract(Name = "instancesCredentials", ItemName = "instanceCredentials", Namespace = "http://ralridor.com/management/api/2010/05")]
  public class InstancesCredentialsCollection : Collection<InstanceCredentials>
  {
  }
}
