using Replay.Common.Contracts.Lvm;

namespace Replay.Agent.Implementation.LVM
{
    /// <summary>
    /// Lvm configuration reader interface for reading LVM configuration.
    /// </summary>
    public interface ILvmConfigurationReader
    {
        /// <summary>
        /// Reads LVM configuration.
        /// </summary>
        LvmConfiguration ReadConfiguration();
    }
}
