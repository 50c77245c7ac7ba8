/*
 * A settings entry with a checkpoint name, a creation time held as a string, and a configuration
 * file path. Destroy needs the owning machine passed in.
 */
using Replay.Common.Contracts.WmiApi;

namespace Replay.Common.Contracts.Virtualization.HyperV.Protection
{
    public interface IVirtualSystemSettingData
    {
        IManagementObjectWrapper CurrentObject { get; }
        string CheckpointName { get; }
        string CreationTime { get; }
        string ConfigurationFilePath { get; }

        void Destroy(IHyperVWmiProtectedVM virtualMachine);
    }
}
