using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.BootCdBuilder
{
    /// <summary>
    /// Represents a collection of driver package validation results.
    /// </summary>
    [CollectionDataContract(
        Name = "driverPackageValidationResultCollection",
        ItemName = "driverPackageValidationResult",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public class DriverPackageValidationResultCollection
        : Collection<DriverPackageValidationResult>
    {
    }
}
