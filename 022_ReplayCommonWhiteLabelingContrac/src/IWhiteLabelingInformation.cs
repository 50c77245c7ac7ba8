/*
 * Read-only set of product names, web addresses, service and package names, and display flags that
 * together describe the branding in use. Most members share a name with a WhiteLabelStrings
 * resource entry. AgentServiceName, CoreServiceName, VMwareProxyServiceName, IsWhiteLabeled and
 * the Linux-specific names have no entry of the same name there.
 */
namespace Replay.Common.WhiteLabeling.Contracts
{
    #region Using Directives

    using WCFClientBase;

    #endregion

    public interface IWhiteLabelingInformation
    {
        string AgentDownloadWebAddress { get; }

        string AgentProductName { get; }

        string AgentProductNamePlural { get; }

        string ClusterAgentProductName { get; }

        string ClusterActiveNode { get; }


        string AgentServiceName { get; }

        string AgentServiceNameLinux { get; }

        string AgentPackageNameLinux { get; }

        string MonoPackageNameLinux { get; }

        string SoftwareRepositoryNameLinux { get; }

        string ConfigurationUtilityNameLinux { get; }

        string AgentServiceDescription { get; }

        string AutoUpdateWebAddress { get; }

        string BucketWebAddress { get; }

        string LinuxBucketWebAddress { get; }

        string CompanyName { get; }

        string CompanyWebAddress { get; }

        string Copyright { get; }

        string CoreProductName { get; }

        string CoreProductNamePlural { get; }

        string CoreServiceName { get; }
        string CoreServiceDescription { get; }

        string DocsWebAddress { get; }

        string DocRetrieverProductName { get; }

        string DocRetrieverUserGuideWebAddress { get; }

        string ShortDocRetrieverProductName { get; }

        string DocRetrieverAgentName { get; }

        string DocRetrieverConsoleName { get; }

        string LocalMountUtilityProductName { get; }

        string MailboxRestoreProductName { get; }

        string ProductName { get; }

        string ShortProductName { get; }

        string ProductNameSuffix { get; }

        string ShortCompanyName { get; }

        string SupportWebAddress { get; }

        string SupportWebAddressAlternative { get; }
        
        string ApplianceSupportWebAddress { get; }

        string ApplianceDocumentationWebAddress { get; }

        string TechnicalSupportWebAddress { get; }

        string SupportPhoneNumber { get; }

        /// <summary>
        /// This is a bool here, but WhiteLabelStrings returns HideIntegratedHelp as a string, so a
        /// value taken from those resources has to be parsed first.
        /// </summary>
        bool HideIntegratedHelp { get; }

        string ReleaseNotesAddress { get; }

        /// <summary>
        /// Like HideIntegratedHelp, this bool matches a resource entry that WhiteLabelStrings
        /// returns as a string.
        /// </summary>
        bool ShowCopyright { get; }

        /// <summary>
        /// This is the only member with a setter, so whoever holds the interface can change this
        /// name after the object exists. WhiteLabelStrings has no entry with this name, only the
        /// URC-prefixed ones.
        /// </summary>
        string UniversalRecoveryConsoleProductName { get; set; }

        string LicensePortalAddress { get; }

        string DetailedProductDescription { get; }

        string ThirdPartyContributionsLink { get; }

        string VMwareProxyName { get; }

        string VMwareProxyServiceDescription { get; }

        string VMwareProxyServiceName { get; }

        bool IsWhiteLabeled { get; }

    }
}
