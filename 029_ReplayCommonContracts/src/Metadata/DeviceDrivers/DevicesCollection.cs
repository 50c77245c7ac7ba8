/*
 * Serializable list of Device entries, written as a devices element with no added behavior.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.DeviceDrivers
{
  [CollectionDataContract(Name = "devices", Namespace = "http://recovery.example/management/api/2010/05")]
  public class DevicesCollection : Collection<Device>
  {
  }
}
