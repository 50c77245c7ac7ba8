/*
 * Data contracts that describe a tape device, plus two enums for device type and device class. The
 * device record carries identity, path, drive and slot counts, vendor, serial number, product,
 * status and the drive list, each under a fixed camel-case member name. The constructor starts
 * Drives as an empty collection. Data-contract deserialization does not run constructors, so a
 * message that omits drives can leave Drives null.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.NetVaultClient
{
    [DataContract(
        Name = "tapeDevice",
        Namespace = "http://ralridor.com/management/api/2010/05"
        )]
    public class TapeDevice
    {
        public TapeDevice()
        {
            Drives = new Collection<TapeDrive>();
        }

        [DataMember(Name = "libraryId")]
        public String LibraryId { get; set; }

        [DataMember(Name = "deviceName")]
        public String DeviceName { get; set; }

        [DataMember(Name = "deviceClass")]
        public TapeDeviceClass DeviceClass { get; set; }

        [DataMember(Name = "displayName")]
        public String DisplayName { get; set; }

        [DataMember(Name = "path")]
        public String Path { get; set; }

        /// <summary>
        /// DriveCount is stored separately; it is neither derived from the Drives list nor checked
        /// against it.
        /// </summary>
        [DataMember(Name = "driveCount")]
        public Int32 DriveCount { get; set; }

        [DataMember(Name = "slotCount")]
        public Int32 SlotCount { get; set; }

        [DataMember(Name = "vendor")]
        public String Vendor { get; set; }

        [DataMember(Name = "drives")]
        public Collection<TapeDrive> Drives { get; set; }

        [DataMember(Name = "serialNumber")]
        public String SerialNumber { get; set; }

        [DataMember(Name = "product")]
        public String Product { get; set; }

        [DataMember(Name = "status")]
        public DeviceStatus Status { get; set; }
    }

    public enum TapeDeviceType
    {
        Unknown = 0,
        VirtualDiskDevice = 1,
        VirtualTapeLibrary = 2,
        PhysicalDrive = 3,
        PhysicalLibrary = 4
    }

    public enum TapeDeviceClass
    {
        Unknown = 0,
        StandaloneDevice = 1,
        TapeLibrary = 2
    }
}
