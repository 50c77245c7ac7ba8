/*
 * Read-only view of a driver package described by an INF file. It gives device identity strings
 * and the platforms the package supports, and it looks up the driver files needed for one chosen
 * platform.
 */
using System.Collections.Generic;
using Replay.Common.Contracts.Win32Api;

namespace Replay.Common.Contracts.BootCdBuilder
{
    public interface IInfDriverPackageDescription
    {
        string InfFile { get; }
        string Signature { get; }
        string DeviceName { get; }
        string DeviceDate { get; }
        string DeviceVersion { get; }
        string DeviceClass { get; }
        string DeviceManufacturer { get; }

        IEnumerable<PeFilePlatform> SupportedDriverPlatforms { get; }

        IEnumerable<IDriverFile> GetDriverFilesForPlatform(PeFilePlatform platform);
    }
}
