namespace Replay.Core.Contracts.CoreConfigurationBackupRestore
{
    using System.ComponentModel.DataAnnotations;
    using Replay.Core.Contracts.Resources;

    /// <summary>
    /// Enumerates repository directory types.
    /// </summary>
    public enum RepositoryDirectoryType
    {
        /// <summary>
        /// Directory to store backup repository data.
        /// </summary>
        [Display(Name = "Data", ResourceType = typeof(CoreContractsEnumLocalization))]
        Data,

        /// <summary>
        /// Directory to store backup repository metadata.
        /// </summary>
        [Display(Name = "Metadata", ResourceType = typeof(CoreContractsEnumLocalization))]
        Metadata
    }
}
