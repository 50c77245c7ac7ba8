using Replay.Common.Contracts.Drivers;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Storage;

namespace Replay.Agent.Implementation.Transfer
{
    /// <summary>
    /// One volume of a transfer session: the snapshot volume that is read and the driver volume
    /// that tracks its changes.
    /// </summary>
    public class VolumeInfo
    {
        public VolumeInfo(VolumeName volumeName, IVolume volume, IDriverVolume driverVolume)
        {
            VolumeName = volumeName;
            Volume = volume;
            DriverVolume = driverVolume;
        }

        public VolumeName VolumeName { get; private set; }

        public IVolume Volume { get; private set; }

        public IDriverVolume DriverVolume { get; private set; }
    }
}
