using System;

namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts
{
    /// <summary>
    /// Provides a way to define the minimum core version class or property works with.
    /// </summary>
    [System.AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class MinimumSupportedCoreVersionAttribute : System.Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MinimumSupportedCoreVersionAttribute"/> class by taking
        /// specified version in string format.
        /// </summary>
        /// <param name="minimumSupportedCoreVersion">
        /// The minumum core version the target will decorated with this attribute works with.
        /// </param>
        public MinimumSupportedCoreVersionAttribute(string minimumSupportedCoreVersion)
        {
            // The version is kept as raw text and not parsed, so a malformed string is accepted
            // here and only fails where it is compared.
            MinimumSupportedCoreVersion = minimumSupportedCoreVersion;
        }

        /// <summary>
        /// Gets the MinimumSupportedCoreVersion of the attribute.
        /// </summary>
        public string MinimumSupportedCoreVersion { get; private set; }
    }
}
