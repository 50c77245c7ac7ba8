/*
 * Wraps a WMI operating system record and derives the inherited OsFamily from it at construction.
 * The version string must parse as a Version, or the constructor throws.
 */
using System;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Utilities.Converters;

namespace Replay.Common.Contracts.WmiApi.Environment
{
    public sealed class OSVersionInfoWmi : OSVersionInfo
    {
        public OSVersionInfoWmi(OSInfo wmiVersionInfo)
        {
            WmiVersionInfo = wmiVersionInfo;
            OsFamily = OperatingSystemFamilyConverter.ToOperatingSystemFamilyType(new Version(WmiVersionInfo.Version), (byte)WmiVersionInfo.ProductType);
        }

        public OSInfo WmiVersionInfo { get; private set; }
    }
}
