using Replay.Common.Contracts.Lvm;

namespace Replay.Agent.Implementation.LVM
{
    /// <summary>
    /// Lvm metadata interface for getting stored and cashed LVM metadata.
    /// </summary>
    public interface ILvmMetadataService
    {
        /// <summary>
        /// Gets stored LVM metadata.
        /// </summary>
        /// <returns>Object representing collection of physical volume groups.</returns>
        LvmMetadata GetMetadata();

        /// <summary>
        /// Gets cached LVM metadata.
        /// </summary>
        /// <returns>Object representing collection of physical volume groups.</returns>
        LvmMetadata GetCachedMetadata();
    }
}
