/*
 * Repository maintenance states with localized names, numbered 0 to 9 in listing order: Unknown,
 * Ok and Error first, then activities such as mounting, checking and loading recovery points. This
 * is not a Flags enum, so a value holds exactly one state.
 */
namespace Replay.Core.Contracts.Repositories
{
	using System.ComponentModel.DataAnnotations;
	using Replay.Core.Contracts.Resources;

	public enum RepositoryMaintenanceState
    {
        /// <summary>
        /// Unknown is 0, the value of an uninitialized field.
        /// </summary>
        [Display(Name = "RepositoryMaintenanceState_Unknown", ResourceType = typeof(CoreContractsEnumLocalization))]
        Unknown,

        [Display(Name = "RepositoryMaintenanceState_Ok", ResourceType = typeof(CoreContractsEnumLocalization))]
        Ok,

        [Display(Name = "RepositoryMaintenanceState_Error", ResourceType = typeof(CoreContractsEnumLocalization))]
        Error,

        [Display(Name = "RepositoryMaintenanceState_Mounting", ResourceType = typeof(CoreContractsEnumLocalization))]
        Mounting,

        [Display(Name = "RepositoryMaintenanceState_Checking", ResourceType = typeof(CoreContractsEnumLocalization))]
        Checking,

        [Display(Name = "RepositoryMaintenanceState_RecalculatingCache", ResourceType = typeof(CoreContractsEnumLocalization))]
        RecalculatingCache,

        [Display(Name = "RepositoryMaintenanceState_LoadingRecoveryPoints", ResourceType = typeof(CoreContractsEnumLocalization))]
        LoadingRecoveryPoints,

        [Display(Name = "RepositoryMaintenanceState_MovingFile", ResourceType = typeof(CoreContractsEnumLocalization))]
        MovingFile,

        /// <summary>
        /// The display key ends in ReadCheck while the member ends in ReadChecking. GetName looks
        /// up the key exactly as written, so renaming the member leaves the resource entry
        /// unchanged.
        /// </summary>
        [Display(Name = "RepositoryMaintenanceState_RepositoryVolumesReadCheck", ResourceType = typeof(CoreContractsEnumLocalization))]
        RepositoryVolumesReadChecking,

        [Display(Name = "RepositoryMaintenanceState_LoadingOracleDatabaseRecoveryPoints", ResourceType = typeof(CoreContractsEnumLocalization))]
        LoadingOracleDatabaseRecoveryPoints
    }
}
