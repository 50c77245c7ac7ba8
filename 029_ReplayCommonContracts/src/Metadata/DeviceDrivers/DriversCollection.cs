/*
 * Serializable list of Driver entries, written as a drivers element with no added behavior.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.DeviceDrivers
{
  [CollectionDataContract(Name = "drivers", Namespace = "http://recovery.example/management/api/2010/05")]
  public class DriversCollection : Collection<Driver>
  {
  }
}
