/*
 * Decides whether an enum value is available for a set of enabled feature names, based on the
 * FeatureName attributes on that value.
 */
namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts.Feature
{
    using System;
    using System.Linq;
    using System.Diagnostics.CodeAnalysis;

    using GarneNor.LicensePortal.Helpers;

    public static class FeatureNameHelper
    {
        public static bool IsAvailableFeature(this Enum item, string[] featureNames)
        {
            var featureNameAttributes = item.GetAttributesOfType<FeatureNameAttribute>().ToArray();

            // An untagged value is always available; a tagged one needs at least one of its tags
            // in featureNames, e.g. tags A and B with featureNames [B] gives true, and null
            // featureNames gives false.
            return !featureNameAttributes.Any() || (featureNames != null && featureNameAttributes.Any(m => featureNames.Contains(m.FeatureName)));
        }
    }
}
