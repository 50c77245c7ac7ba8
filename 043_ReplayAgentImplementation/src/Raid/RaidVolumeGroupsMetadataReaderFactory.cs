/*
 * Creates a new RaidVolumeGroupsMetadataReader on each Create call. Each reader gets a fresh
 * builder from the injected builder factory, and all readers share the one LinuxHardware instance
 * given to this factory. RaidMetadataService calls Create on every uncached metadata read.
 */
using Replay.Common.Implementation.Win32Api;

namespace Replay.Agent.Implementation.Raid
{
    public class RaidVolumeGroupsMetadataReaderFactory : IRaidVolumeGroupsMetadataReaderFactory
    {
        private readonly IRaidVolumeGroupMetadataBuilderFactory _volumeGroupMetadataBuilderFactory;
        private readonly LinuxHardware _linuxHardware;

        public RaidVolumeGroupsMetadataReaderFactory(IRaidVolumeGroupMetadataBuilderFactory volumeGroupMetadataBuilderFactory, LinuxHardware linuxHardware)
        {
            _volumeGroupMetadataBuilderFactory = volumeGroupMetadataBuilderFactory;
            _linuxHardware = linuxHardware;
        }

        public IRaidVolumeGroupsMetadataReader Create()
        {
            return new RaidVolumeGroupsMetadataReader(_volumeGroupMetadataBuilderFactory.Create(), _linuxHardware);
        }
    }
}
