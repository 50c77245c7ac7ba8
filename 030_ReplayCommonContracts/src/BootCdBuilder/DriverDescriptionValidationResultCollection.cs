using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.BootCdBuilder
{
    /// <summary>
    /// Represents a collection of driver description validation results.
    /// </summary>
    [CollectionDataContract(
        Name = "driverDescriptionValidationResultCollection",
        ItemName = "driverDescriptionValidationResult",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public class DriverDescriptionValidationResultCollection
        : Collection<DriverDescriptionValidationResult>
    {
    }
}
