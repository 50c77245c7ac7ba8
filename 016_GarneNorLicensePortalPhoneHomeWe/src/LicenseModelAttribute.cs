using System;

namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts
{
    /// <summary>
    /// Provides a way for applying license model type (managing between one license and multiple keys) to
    /// properties or members.
    /// </summary>
    /// <remarks>
    /// Localized description can be accessed using Ids which are constructed in the following way:
    /// LicenseModel&lt;Model&gt;
    /// where
    ///     LicenseModelDefinition.SingleKey -> LicenseModelSingleKey
    ///     LicenseModelDefinition.MultipleKeys -> LicenseModelMultipleKeys.
    /// </remarks>
    [System.AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class LicenseModelAttribute : System.Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseModelAttribute"/> class by taking
        /// specified license model type.
        /// </summary>
        /// <param name="licenseModel">
        /// The license model which the target decorated with this attribute will always have.
        /// </param>
        public LicenseModelAttribute(LicenseModelDefinition licenseModel)
        {
            // AllowMultiple is false, so a target carries at most one license model.
            LicenseModel = licenseModel;
        }

        /// <summary>
        /// Gets the license model of the license type.
        /// </summary>
        public LicenseModelDefinition LicenseModel { get; private set; }
    }
}
