using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.BootCdBuilder
{
    /// <summary>
    /// Represents a collection of device driver descriptions.
    /// </summary>
    [CollectionDataContract(
        Name = "driverDescriptionCollection",
        ItemName = "infPath",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public class DriverDescriptionCollection
        : Collection<DeviceDriverDescription>
    {
    }
}
