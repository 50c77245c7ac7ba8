using Replay.Common.Contracts.Win32Api;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.BootCdBuilder
{
    /// <summary>
    /// Contains information about the specified device driver file.
    /// </summary>
    [DataContract(
        Name = "deviceDriverDescription",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public class DeviceDriverDescription
    {
        /// <summary>
        /// Gets or sets full path to the INF file.
        /// </summary>
        [DataMember(
            Name = "infPath")]
        public string InfPath { get; set; }

        /// <summary>
        /// Gets or sets device class. For example, DiskDrive.
        /// </summary>
        [DataMember(
            Name = "deviceClass")]
        public string DeviceClass { get; set; }

        /// <summary>
        /// Gets or sets a device name.
        /// </summary>
        [DataMember(
            Name = "deviceName")]
        public string DeviceName { get; set; }

        /// <summary>
        /// Gets or sets the date that is specified in the [Version] section of the INF file.
        /// </summary>
        [DataMember(
            Name = "deviceDate")]
        public string DeviceDate { get; set; }

        /// <summary>
        /// Gets or sets the version of the driver.
        /// </summary>
        [DataMember(
            Name = "deviceVersion")]
        public string DeviceVersion { get; set; }

        /// <summary>
        /// Gets or sets the device manufacturer.
        /// </summary>
        [DataMember(
            Name = "deviceManufacturer")]
        public string DeviceManufacturer { get; set; }

        /// <summary>
        /// Gets or sets platforms supported by device driver.
        /// </summary>
        [DataMember(
            Name = "driverPlatform")]
        public IEnumerable<PeFilePlatform> DriverPlatforms { get; set; }
    }
}
