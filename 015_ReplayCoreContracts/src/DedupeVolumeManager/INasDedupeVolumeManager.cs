/*
 * A volume manager variant with a parameterless Initialize and a remote file system check that
 * reports progress through a callback.
 */
namespace Replay.Core.Contracts.DedupeVolumeManager
{
    using System;
    using System.Threading.Tasks;

    public interface INasDedupeVolumeManager : IDedupeVolumeManager
    {
        void Initialize();

        Task StartRemoteFileSystemCheck(VolumeDescriptor descriptor, Action<object, double> progressCallback, object state);
    }
}
