using Replay.Common.Contracts.Lvm;

namespace Replay.Agent.Implementation.LVM
{
    /// <summary>
    /// Lvm configuration builder interface for building LVM configuration from byte array.
    /// </summary>
    public interface ILvmConfigurationBuilder
    {
        /// <summary>
        /// Builds LVM configuration from byte array.
        /// </summary>
        /// <param name="configurationBuffer">Byte array configuration is built from.</param>
        /// <returns>Object representing LVM configuration.</returns>
        LvmConfiguration BuildConfiguration(byte[] configurationBuffer);
    }
}
