/*
 * Defines the states a repository can report and the kinds of storage a resource can live in, as
 * enums shared through the contracts.
 */
using System.ComponentModel.DataAnnotations;

using Replay.Core.Contracts.Resources;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// Values are set explicitly so their numbers stay fixed, and Unknown is 0, the default of an
    /// unset field.
    /// </summary>
    public enum RepositoryStatus
    {
        /// <summary>
        /// Each shown name comes from CoreContractsEnumLocalization, keyed by the Name string
        /// rather than by the member name.
        /// </summary>
        [Display(ResourceType = typeof(CoreContractsEnumLocalization), Name = "RepositoryStatus_Unknown")]
        Unknown = 0,
        [Display(ResourceType = typeof(CoreContractsEnumLocalization), Name = "RepositoryStatus_UnMounting")]
        Unmounting = 1,
        [Display(ResourceType = typeof(CoreContractsEnumLocalization), Name = "RepositoryStatus_Unmounted")]
        Unmounted = 2,
        [Display(ResourceType = typeof(CoreContractsEnumLocalization), Name = "RepositoryStatus_Mounting")]
        Mounting = 3,
        [Display(ResourceType = typeof(CoreContractsEnumLocalization), Name = "RepositoryStatus_Mounted")]
        Mounted = 4,
        [Display(ResourceType = typeof(CoreContractsEnumLocalization), Name = "RepositoryStatus_Maintenance")]
        Maintenance = 5,
        [Display(ResourceType = typeof(CoreContractsEnumLocalization), Name = "RepositoryStatus_Error")]
        Error = 6,
        [Display(ResourceType = typeof(CoreContractsEnumLocalization), Name = "RepositoryStatus_ServerMaintenance")]
        ServerMaintenance = 7
    };

    public enum ResourceLocationType
    {
        None = 0,
        LocalFilesystem = 1,
        AzureBlobs = 2
    }
}
