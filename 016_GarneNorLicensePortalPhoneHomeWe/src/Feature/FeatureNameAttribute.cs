/*
 * Tags a member or type with the name of a feature it belongs to; AllowMultiple lets one target
 * carry several tags, which FeatureNameHelper treats as alternatives.
 */
namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts.Feature
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class FeatureNameAttribute : Attribute
    {
        private readonly string _featureName;

        public FeatureNameAttribute(string featureName)
        {
            // Rejecting null here means FeatureName never returns null.
            if (featureName == null)
            {
                throw new ArgumentNullException(nameof(featureName));
            }

            _featureName = featureName;
        }

        public string FeatureName
        {
            get
            {
                return _featureName;
            }
        }
    }
}
