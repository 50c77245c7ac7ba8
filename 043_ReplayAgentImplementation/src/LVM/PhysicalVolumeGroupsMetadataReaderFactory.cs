/*
 * Assembles physical volume group metadata readers from two injected factories and one hardware
 * object that is held for the factory's whole lifetime.
 */
using Replay.Agent.Contracts.LVM;
using Replay.Common.Implementation.Win32Api;

namespace Replay.Agent.Implementation.LVM
{
    public class PhysicalVolumeGroupsMetadataReaderFactory : IPhysicalVolumeGroupsMetadataReaderFactory
    {
        private readonly IPhysicalVolumeGroupMetadataBuilderFactory _volumeGroupMetadataBuilderFactory;
        private readonly ILvmConfigurationReaderFactory _configReaderFactory;
        private readonly LinuxHardware _linuxHardware;

        public PhysicalVolumeGroupsMetadataReaderFactory(IPhysicalVolumeGroupMetadataBuilderFactory volumeGroupMetadataBuilderFactory, ILvmConfigurationReaderFactory configReaderFactory, LinuxHardware linuxHardware)
        {
            _volumeGroupMetadataBuilderFactory = volumeGroupMetadataBuilderFactory;
            _configReaderFactory = configReaderFactory;
            _linuxHardware = linuxHardware;
        }

        public IPhysicalVolumeGroupsMetadataReader Create()
        {
            // Each call asks both inner factories for fresh instances, so readers never share a
            // builder or configuration reader, while the same LinuxHardware instance is passed to
            // every reader.
            return new PhysicalVolumeGroupsMetadataReader( _volumeGroupMetadataBuilderFactory.Create(), _configReaderFactory.Create(), _linuxHardware );
        }
    }
}
