/*
 * Builds a complete WhiteLabelingInformation from either a configuration object read from file or
 * an existing white labeling object. Every value that is missing, empty or only whitespace is
 * filled with the matching default from WhiteLabelStrings. Both public Convert overloads return
 * the default object for null input and otherwise pass to a mapping method that runs each property
 * through ValidateValue or ParseBool. Besides copying branding text, the mappings derive service,
 * package and repository names by joining short product and component names, removing spaces and,
 * for the Linux names, lowercasing them.
 */
using Replay.Common.WhiteLabeling.Contracts;
using System;
using System.Globalization;

namespace Replay.Common.WhiteLabeling.Implementation
{
    /// <summary>
    /// Holds no state, so one instance can serve any number of conversions.
    /// </summary>
    public class WhiteLabelingInfoConverter : IWhiteLabelingInfoConverter
    {
        /// <summary>
        /// The service passes the ProductInfo it read here. A null ProductInfo means no
        /// configuration file was found or it could not be read, and the result is then entirely
        /// defaults.
        /// </summary>
        public WhiteLabelingInformation Convert(ProductInfo info)
        {
            // A non-null ProductInfo whose fields are all blank still goes through the mapping,
            // where each value falls back to its WhiteLabelStrings default.
            return info != null
                ? ProductInfoToWhitelabelingInfo(info)
                : CreateDefault();
        }

        /// <summary>
        /// Normalizes an already built white labeling object again. Blank values are replaced with
        /// defaults, while its own service names and descriptions are kept when set instead of
        /// being recomputed.
        /// </summary>
        public WhiteLabelingInformation Convert(IWhiteLabelingInformation info)
        {
            // Flags are not checked here, so a non-null input keeps its HideIntegratedHelp and
            // ShowCopyright values even when they are false.
            return info != null
                ? InterfaceWhitelabelingInfoToWhitelabelingInfo(info)
                : CreateDefault();
        }

        /// <summary>
        /// Every null-input path ends here, so the defaults come from
        /// WhiteLabelingInformation.GetDefault rather than from the mapping methods.
        /// </summary>
        private static WhiteLabelingInformation CreateDefault()
        {
            return WhiteLabelingInformation.GetDefault();
        }

        /// <summary>
        /// Maps the file form, where most values are strings and the two flags arrive as text
        /// parsed by ParseBool. Plain values fall back one by one, so a configured CompanyName of "
        /// " becomes the default CompanyName while the other configured values stay.
        /// </summary>
        private static WhiteLabelingInformation ProductInfoToWhitelabelingInfo(ProductInfo info)
        {
            // In the calculated part, the Windows service names join the two raw inputs before
            // validation, so the default pair is used only when both are blank; with
            // ShortProductName "Ab Cd" and a null AgentProductName the name becomes "AbCd". The
            // Linux names validate each part separately, then join, strip spaces and lowercase.
            // "Ab Cd" and "Agent X" give "abcd-agentx" for both agent service and package, plus
            // "abcd-mono", "abcd" and "abcd-config". The three descriptions and
            // LinuxBucketWebAddress ignore the input and are built only from defaults, with
            // CurrentCulture formatting.
            return new WhiteLabelingInformation
            {
                CompanyName = ValidateValue(info.CompanyName, WhiteLabelStrings.CompanyName),
                CompanyWebAddress = ValidateValue(info.CompanyWebAddress, WhiteLabelStrings.CompanyWebAddress),
                AgentDownloadWebAddress = ValidateValue(info.AgentDownloadWebAddress, WhiteLabelStrings.AgentDownloadWebAddress),
                AgentProductName = ValidateValue(info.AgentProductName, WhiteLabelStrings.AgentProductName),
                AgentProductNamePlural = ValidateValue(info.AgentProductNamePlural, WhiteLabelStrings.AgentProductNamePlural),
                ClusterAgentProductName = ValidateValue(info.ClusterAgentProductName, WhiteLabelStrings.ClusterAgentProductName),
                ClusterActiveNode = ValidateValue(info.ClusterActiveNode, WhiteLabelStrings.ClusterActiveNode),
                AutoUpdateWebAddress = ValidateValue(info.AutoUpdateWebAddress, WhiteLabelStrings.AutoUpdateWebAddress),
                Copyright = ValidateValue(info.Copyright, WhiteLabelStrings.Copyright),
                CoreProductName = ValidateValue(info.CoreProductName, WhiteLabelStrings.CoreProductName),
                CoreProductNamePlural = ValidateValue(info.CoreProductNamePlural, WhiteLabelStrings.CoreProductNamePlural),
                DocRetrieverProductName = ValidateValue(info.DocRetrieverProductName, WhiteLabelStrings.DocRetrieverProductName),
                DocRetrieverUserGuideWebAddress = ValidateValue(info.DocRetrieverUserGuideWebAddress, WhiteLabelStrings.DocRetrieverUserGuideWebAddress),
                ShortDocRetrieverProductName = ValidateValue(info.ShortDocRetrieverProductName, WhiteLabelStrings.ShortDocRetrieverProductName),
                DocRetrieverAgentName = ValidateValue(info.DocRetrieverAgentName, WhiteLabelStrings.DocRetrieverAgentName),
                DocRetrieverConsoleName = ValidateValue(info.DocRetrieverConsoleName, WhiteLabelStrings.DocRetrieverConsoleName),
                LocalMountUtilityProductName = ValidateValue(info.LocalMountUtilityProductName, WhiteLabelStrings.LocalMountUtilityProductName),
                MailboxRestoreProductName = ValidateValue(info.MailboxRestoreProductName, WhiteLabelStrings.MailboxRestoreProductName),
                ProductName = ValidateValue(info.ProductName, WhiteLabelStrings.ProductName),
                ShortProductName = ValidateValue(info.ShortProductName, WhiteLabelStrings.ShortProductName),
                ProductNameSuffix = ValidateValue(info.ProductNameSuffix, WhiteLabelStrings.ProductNameSuffix),
                LicensePortalAddress = ValidateValue(info.LicensePortalAddress, WhiteLabelStrings.LicensePortalAddress),
                ShortCompanyName = ValidateValue(info.ShortCompanyName, WhiteLabelStrings.ShortCompanyName),
                SupportWebAddress = ValidateValue(info.SupportWebAddress, WhiteLabelStrings.SupportWebAddress),
                SupportWebAddressAlternative = ValidateValue(info.SupportWebAddressAlternative, WhiteLabelStrings.SupportWebAddressAlternative),
                ApplianceSupportWebAddress = ValidateValue(info.ApplianceSupportWebAddress, WhiteLabelStrings.ApplianceSupportWebAddress),
                ApplianceDocumentationWebAddress = ValidateValue(info.ApplianceDocumentationWebAddress, WhiteLabelStrings.ApplianceDocumentationWebAddress),
                TechnicalSupportWebAddress = ValidateValue(info.TechnicalSupportWebAddress, WhiteLabelStrings.TechnicalSupportWebAddress),
                DocsWebAddress = ValidateValue(info.DocsWebAddress, WhiteLabelStrings.DocsWebAddress),
                SupportPhoneNumber = ValidateValue(info.SupportPhoneNumber, WhiteLabelStrings.SupportPhoneNumber),
                VMwareProxyName = ValidateValue(info.VMwareProxyName, WhiteLabelStrings.VMwareProxyName),
                //calculated properties

                AgentServiceName = ValidateValue(info.ShortProductName + info.AgentProductName, WhiteLabelStrings.ShortProductName + WhiteLabelStrings.AgentProductName).Replace(" ",string.Empty),
                AgentServiceNameLinux = (ValidateValue(info.ShortProductName, WhiteLabelStrings.ShortProductName) + "-" + ValidateValue(info.AgentProductName, WhiteLabelStrings.AgentProductName)).Replace(" ", string.Empty).ToLowerInvariant(),
                AgentPackageNameLinux = (ValidateValue(info.ShortProductName, WhiteLabelStrings.ShortProductName) + "-" + ValidateValue(info.AgentProductName, WhiteLabelStrings.AgentProductName)).Replace(" ", string.Empty).ToLowerInvariant(),
                MonoPackageNameLinux = (ValidateValue(info.ShortProductName, WhiteLabelStrings.ShortProductName) + "-mono").Replace(" ", string.Empty).ToLowerInvariant(),
                SoftwareRepositoryNameLinux = ValidateValue(info.ShortProductName, WhiteLabelStrings.ShortProductName).Replace(" ", string.Empty).ToLowerInvariant(),
                ConfigurationUtilityNameLinux = (ValidateValue(info.ShortProductName, WhiteLabelStrings.ShortProductName) + "-config").Replace(" ", string.Empty).ToLowerInvariant(),
                CoreServiceName = ValidateValue(info.ShortProductName + info.CoreProductName, WhiteLabelStrings.ShortProductName + WhiteLabelStrings.CoreProductName).Replace(" ", string.Empty),
                VMwareProxyServiceName = ValidateValue(info.ShortProductName + info.VMwareProxyName, WhiteLabelStrings.ShortProductName + WhiteLabelStrings.VMwareProxyName).Replace(" ", string.Empty),
                AgentServiceDescription = string.Format(CultureInfo.CurrentCulture, WhiteLabelStrings.AgentServiceDescription, WhiteLabelStrings.CoreProductName),
                CoreServiceDescription = WhiteLabelStrings.CoreServiceDescription,
                VMwareProxyServiceDescription = string.Format(CultureInfo.CurrentCulture, WhiteLabelStrings.VMwareProxyServiceDescription, WhiteLabelStrings.ShortProductName, WhiteLabelStrings.CoreProductName),

                HideIntegratedHelp = ParseBool(info.HideIntegratedHelp, WhiteLabelStrings.HideIntegratedHelp),
                ReleaseNotesAddress = ValidateValue(info.ReleaseNotesAddress, WhiteLabelStrings.ReleaseNotesAddress),
                ShowCopyright = ParseBool(info.ShowCopyright, WhiteLabelStrings.ShowCopyright),
                UniversalRecoveryConsoleProductName = ValidateValue(info.UniversalRecoveryConsoleProductName, WhiteLabelStrings.URCProductName),
                DetailedProductDescription = ValidateValue(info.DetailedProductDescription, WhiteLabelStrings.DetailedProductDescription),
                ThirdPartyContributionsLink = ValidateValue(info.ThirdPartyContributionsLink, WhiteLabelStrings.ThirdPartyContributionsLink),
                BucketWebAddress = ValidateValue(info.BucketWebAddress, WhiteLabelStrings.BucketWebAddress),
                LinuxBucketWebAddress = WhiteLabelStrings.LinuxBucketWebAddress
            };
        }

        /// <summary>
        /// Maps from the interface form. Its flags are already booleans and are copied unchanged,
        /// and its service names and descriptions are read from the input rather than derived.
        /// </summary>
        private static WhiteLabelingInformation InterfaceWhitelabelingInfoToWhitelabelingInfo(IWhiteLabelingInformation info)
        {
            // AgentServiceName, CoreServiceName and VMwareProxyServiceName take the input's own
            // value, fall back to the joined default short and component names, and have spaces
            // removed, so a given "Ab Cd Agent" becomes "AbCdAgent". The Linux names are still
            // rebuilt from ShortProductName and AgentProductName, so an input's own Linux names
            // are not kept. The descriptions keep the input's text when not blank and otherwise
            // use the same default formatting as the file mapping. LinuxBucketWebAddress can be
            // supplied here, unlike in the file mapping.
            return new WhiteLabelingInformation
            {
                CompanyName = ValidateValue(info.CompanyName, WhiteLabelStrings.CompanyName),
                CompanyWebAddress = ValidateValue(info.CompanyWebAddress, WhiteLabelStrings.CompanyWebAddress),
                AgentDownloadWebAddress = ValidateValue(info.AgentDownloadWebAddress, WhiteLabelStrings.AgentDownloadWebAddress),
                AgentProductName = ValidateValue(info.AgentProductName, WhiteLabelStrings.AgentProductName),
                AgentProductNamePlural = ValidateValue(info.AgentProductNamePlural, WhiteLabelStrings.AgentProductNamePlural),
                ClusterAgentProductName = ValidateValue(info.ClusterAgentProductName, WhiteLabelStrings.ClusterAgentProductName),
                ClusterActiveNode = ValidateValue(info.ClusterActiveNode, WhiteLabelStrings.ClusterActiveNode),
                AutoUpdateWebAddress = ValidateValue(info.AutoUpdateWebAddress, WhiteLabelStrings.AutoUpdateWebAddress),
                Copyright = ValidateValue(info.Copyright, WhiteLabelStrings.Copyright),
                CoreProductName = ValidateValue(info.CoreProductName, WhiteLabelStrings.CoreProductName),
                CoreProductNamePlural = ValidateValue(info.CoreProductNamePlural, WhiteLabelStrings.CoreProductNamePlural),
                DocRetrieverProductName = ValidateValue(info.DocRetrieverProductName, WhiteLabelStrings.DocRetrieverProductName),
                DocRetrieverUserGuideWebAddress = ValidateValue(info.DocRetrieverUserGuideWebAddress, WhiteLabelStrings.DocRetrieverUserGuideWebAddress),
                ShortDocRetrieverProductName = ValidateValue(info.ShortDocRetrieverProductName, WhiteLabelStrings.ShortDocRetrieverProductName),
                DocRetrieverAgentName = ValidateValue(info.DocRetrieverAgentName, WhiteLabelStrings.DocRetrieverAgentName),
                DocRetrieverConsoleName = ValidateValue(info.DocRetrieverConsoleName, WhiteLabelStrings.DocRetrieverConsoleName),
                LocalMountUtilityProductName = ValidateValue(info.LocalMountUtilityProductName, WhiteLabelStrings.LocalMountUtilityProductName),
                MailboxRestoreProductName = ValidateValue(info.MailboxRestoreProductName, WhiteLabelStrings.MailboxRestoreProductName),
                ProductName = ValidateValue(info.ProductName, WhiteLabelStrings.ProductName),
                ShortProductName = ValidateValue(info.ShortProductName, WhiteLabelStrings.ShortProductName),
                ProductNameSuffix = ValidateValue(info.ProductNameSuffix, WhiteLabelStrings.ProductNameSuffix),
                LicensePortalAddress = ValidateValue(info.LicensePortalAddress, WhiteLabelStrings.LicensePortalAddress),
                ShortCompanyName = ValidateValue(info.ShortCompanyName, WhiteLabelStrings.ShortCompanyName),
                SupportWebAddress = ValidateValue(info.SupportWebAddress, WhiteLabelStrings.SupportWebAddress),
                SupportWebAddressAlternative = ValidateValue(info.SupportWebAddressAlternative, WhiteLabelStrings.SupportWebAddressAlternative),
                ApplianceSupportWebAddress = ValidateValue(info.ApplianceSupportWebAddress, WhiteLabelStrings.ApplianceSupportWebAddress),
                ApplianceDocumentationWebAddress = ValidateValue(info.ApplianceDocumentationWebAddress, WhiteLabelStrings.ApplianceDocumentationWebAddress),
                TechnicalSupportWebAddress = ValidateValue(info.TechnicalSupportWebAddress, WhiteLabelStrings.TechnicalSupportWebAddress),
                DocsWebAddress = ValidateValue(info.DocsWebAddress, WhiteLabelStrings.DocsWebAddress),
                SupportPhoneNumber = ValidateValue(info.SupportPhoneNumber, WhiteLabelStrings.SupportPhoneNumber),
                VMwareProxyName = ValidateValue(info.VMwareProxyName, WhiteLabelStrings.VMwareProxyName),
                AgentServiceName = ValidateValue(info.AgentServiceName, WhiteLabelStrings.ShortProductName + WhiteLabelStrings.AgentProductName).Replace(" ", string.Empty),
                AgentServiceNameLinux = (ValidateValue(info.ShortProductName, WhiteLabelStrings.ShortProductName) + "-" + ValidateValue(info.AgentProductName, WhiteLabelStrings.AgentProductName)).Replace(" ", string.Empty).ToLowerInvariant(),
                AgentPackageNameLinux = (ValidateValue(info.ShortProductName, WhiteLabelStrings.ShortProductName) + "-" + ValidateValue(info.AgentProductName, WhiteLabelStrings.AgentProductName)).Replace(" ", string.Empty).ToLowerInvariant(),
                MonoPackageNameLinux = (ValidateValue(info.ShortProductName, WhiteLabelStrings.ShortProductName) + "-mono").Replace(" ", string.Empty).ToLowerInvariant(),
                SoftwareRepositoryNameLinux = ValidateValue(info.ShortProductName, WhiteLabelStrings.ShortProductName).Replace(" ", string.Empty).ToLowerInvariant(),
                ConfigurationUtilityNameLinux = (ValidateValue(info.ShortProductName, WhiteLabelStrings.ShortProductName) + "-config").Replace(" ", string.Empty).ToLowerInvariant(),
                CoreServiceName = ValidateValue(info.CoreServiceName, WhiteLabelStrings.ShortProductName + WhiteLabelStrings.CoreProductName).Replace(" ", string.Empty),
                VMwareProxyServiceName = ValidateValue(info.VMwareProxyServiceName, WhiteLabelStrings.ShortProductName + WhiteLabelStrings.VMwareProxyName).Replace(" ", string.Empty),
                AgentServiceDescription = ValidateValue(info.AgentServiceDescription, string.Format(CultureInfo.CurrentCulture, WhiteLabelStrings.AgentServiceDescription, WhiteLabelStrings.CoreProductName)),
                CoreServiceDescription = ValidateValue(info.CoreServiceDescription, WhiteLabelStrings.CoreServiceDescription),
                VMwareProxyServiceDescription = ValidateValue(info.VMwareProxyServiceDescription, string.Format(CultureInfo.CurrentCulture, WhiteLabelStrings.VMwareProxyServiceDescription, WhiteLabelStrings.ShortProductName, WhiteLabelStrings.CoreProductName)),

                HideIntegratedHelp = info.HideIntegratedHelp,
                ReleaseNotesAddress = ValidateValue(info.ReleaseNotesAddress, WhiteLabelStrings.ReleaseNotesAddress),
                ShowCopyright = info.ShowCopyright,
                UniversalRecoveryConsoleProductName = ValidateValue(info.UniversalRecoveryConsoleProductName, WhiteLabelStrings.URCProductName),
                DetailedProductDescription = ValidateValue(info.DetailedProductDescription, WhiteLabelStrings.DetailedProductDescription),
                ThirdPartyContributionsLink = ValidateValue(info.ThirdPartyContributionsLink, WhiteLabelStrings.ThirdPartyContributionsLink),
                BucketWebAddress = ValidateValue(info.BucketWebAddress, WhiteLabelStrings.BucketWebAddress),
                LinuxBucketWebAddress = ValidateValue(info.LinuxBucketWebAddress, WhiteLabelStrings.LinuxBucketWebAddress)
            };
        }

        /// <summary>
        /// Blank means null, empty or whitespace only, so "" and "  " both yield defaultValue. Any
        /// other text, including text with leading or trailing spaces, is returned untouched.
        /// </summary>
        private static string ValidateValue(string valueToValidate, string defaultValue)
        {
            return string.IsNullOrWhiteSpace(valueToValidate)
                ? defaultValue
                : valueToValidate;
        }

        /// <summary>
        /// Turns a text flag into a bool. bool.TryParse accepts "True" or "False" in any letter
        /// case and with surrounding whitespace, so "true" and " FALSE " both parse, while "1" or
        /// "yes" do not.
        /// </summary>
        private static bool ParseBool(string value, string defaultValue = "False")
        {
            if (bool.TryParse(value, out var parsedValue))
            {
                return parsedValue;
            }

            // For unparsable input the default text is parsed the same way, and if it is not a
            // valid flag either, the result is false. With value "yes" and default "True" the
            // result is true; with value null and the "False" default it is false.
            return bool.TryParse(defaultValue, out parsedValue) && parsedValue;
        }
    }
}
