/*
 * Creates metadata readers on demand: each Create call builds a new
 * PhysicalVolumeGroupsMetadataReader with a fresh metadata builder and configuration reader from
 * the injected factories. Every reader it returns shares the single LinuxHardware instance given
 * to the constructor.
 */
namespace Replay.Agent.Implementation.LVM
{
    using Replay.Agent.Implementation.LVM;
    using Replay.Common.Implementation.Win32Api;

    /// <summary>
    /// Class that implements the factory for creating instances of IPhysicalVolumeGroupsMetadataReader
    /// interface.
    /// </summary>
    public class PhysicalVolumeGroupsMetadataReaderFactory : IPhysicalVolumeGroupsMetadataReaderFactory
    {
        private readonly IPhysicalVolumeGroupMetadataBuilderFactory _volumeGroupMetadataBuilderFactory;
        private readonly ILvmConfigurationReaderFactory _configReaderFactory;
        private readonly LinuxHardware _linuxHardware;
        
        public PhysicalVolumeGroupsMetadataReaderFactory(
            IPhysicalVolumeGroupMetadataBuilderFactory volumeGroupMetadataBuilderFactory,
            ILvmConfigurationReaderFactory configReaderFactory,
            LinuxHardware linuxHardware)
        {
            this._volumeGroupMetadataBuilderFactory = volumeGroupMetadataBuilderFactory;
            _configReaderFactory = configReaderFactory;
            _linuxHardware = linuxHardware;
        }
        
        /// <summary>
        /// Returns a new reader on every call; the builder and configuration reader are not cached
        /// between calls.
        /// </summary>
        public IPhysicalVolumeGroupsMetadataReader Create()
        {
            return new PhysicalVolumeGroupsMetadataReader(
                this._volumeGroupMetadataBuilderFactory.Create(),
                _configReaderFactory.Create(),
                _linuxHardware);
        }
    }
}
