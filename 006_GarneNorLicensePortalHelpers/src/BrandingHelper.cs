/*
 * Supplies branding strings (product names in several forms, an urgent-issues contact and a
 * support link). Each property reads a named setting through CloudConfigurationManager on every
 * access, and falls back to a built-in literal when the setting comes back null or empty. The
 * properties share no state and need no call order. They depend on each other only through the
 * setting keys held in the constants below.
 */
using Microsoft.WindowsAzure;

namespace GarneNor.LicensePortal.Helpers
{
    public static class BrandingHelper
    {
        /// <summary>
        /// DefaultCompanyName and DefaultProductName both read this key and share the same
        /// fallback, so for a given configuration those two properties return the same string.
        /// </summary>
        private const string DefaultProductNameSetting = "DefaultProductName";

        /// <summary>
        /// Configuration must define the key spelled exactly as this literal value; the constant's
        /// own name plays no part in the lookup.
        /// </summary>
        private const string DefaultProductNameShortSetting = "DefaultShortProductNameShort";

        private const string DefaultProductNameShortLowerSetting = "DefaultProductNameShortLower";

        private const string DefaultUrgentIssuesContactSetting = "DefaultUrgentIssuesContact";

        private const string DefaultSupportLinkSetting = "DefaultSupportLink";

        public static string DefaultCompanyNameShortLower
        {
            get
            {
                string defaultShortCompanyname = CloudConfigurationManager.GetSetting(DefaultProductNameShortLowerSetting);
                // IsNullOrEmpty lets a whitespace-only setting through, so a setting holding a
                // single space is returned as is rather than replaced by the fallback.
                if (!string.IsNullOrEmpty(defaultShortCompanyname))
                {
                    return defaultShortCompanyname;
                }

                return "rapidrecovery";
            }
        }

        public static string DefaultCompanyNameShort
        {
            get
            {
                string defaultShortCompanyname = CloudConfigurationManager.GetSetting(DefaultProductNameShortSetting);
                if (!string.IsNullOrEmpty(defaultShortCompanyname))
                {
                    return defaultShortCompanyname;
                }

                return "Rapid Recovery";
            }
        }

        public static string DefaultCompanyName
        {
            get
            {
                string defaultCompanyName = CloudConfigurationManager.GetSetting(DefaultProductNameSetting);
                if (!string.IsNullOrEmpty(defaultCompanyName))
                {
                    return defaultCompanyName;
                }

                return "Rapid Recovery";
            }
        }

        public static string DefaultUrgentIssuesContact
        {
            get
            {
                // Unlike the name properties, this fallback and the one in DefaultSupportLink are
                // absolute URLs, so the result can serve as a link target even when nothing is
                // configured.
                string defaultUrgentIssuesContact = CloudConfigurationManager.GetSetting(DefaultUrgentIssuesContactSetting);
                if (!string.IsNullOrEmpty(defaultUrgentIssuesContact))
                {
                    return defaultUrgentIssuesContact;
                }

                return "https://support.vendor.example/essentials/contact-technical-support";
            }
        }

        public static string DefaultSupportLink
        {
            get
            {
                string defaultSupportLink = CloudConfigurationManager.GetSetting(DefaultSupportLinkSetting);
                if (!string.IsNullOrEmpty(defaultSupportLink))
                {
                    return defaultSupportLink;
                }

                return "https://support.vendor.example/rapid-recovery";
            }
        }

        public static string DefaultProductName
        {
            get
            {
                string defaultProductName = CloudConfigurationManager.GetSetting(DefaultProductNameSetting);
                if (!string.IsNullOrEmpty(defaultProductName))
                {
                    return defaultProductName;
                }

                return "Rapid Recovery";
            }
        }
    }
}
