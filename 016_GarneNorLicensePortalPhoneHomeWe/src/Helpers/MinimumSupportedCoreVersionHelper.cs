/*
 * Maps enum values to the minimum core version declared on them and parses version strings,
 * falling back to 0.0 in both cases so every comparison has a baseline.
 */
namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts.Helpers
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    using GarneNor.LicensePortal.Helpers;

    public static class MinimumSupportedCoreVersionHelper
    {
        public static readonly Version MinVersion = new Version(0, 0);

        public static Version GetMinimumSupportedCoreVersion(Enum checkingEnumValue)
        {
            var attribute = checkingEnumValue.GetAttributeOfType<MinimumSupportedCoreVersionAttribute>();
            // The attribute string goes to the Version constructor, which throws on text it cannot
            // parse.
            return attribute != null ? new Version(attribute.MinimumSupportedCoreVersion) : MinVersion;
        }

        public static Version ParseOrMin(string version)
        {
            // Null, blank or unparsable input such as "abc" gives 0.0, while "6.1" gives 6.1.
            return string.IsNullOrWhiteSpace(version) || !Version.TryParse(version, out var parsedVersion) ? MinVersion : parsedVersion;
        }
    }
}
