using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.BootCdBuilder
{
    /// <summary>
    /// Represents a collection of driver package paths.
    /// </summary>
    [CollectionDataContract(
        Name = "driverPackageCollection",
        ItemName = "archivePath",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public class DriverPackageCollection
        : Collection<string>
    {
    }
}
