namespace Replay.Common.WhiteLabeling.Contracts {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class WhiteLabelStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal WhiteLabelStrings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Replay.Common.WhiteLabeling.Contracts.WhiteLabelStrings", typeof(WhiteLabelStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AgentDownloadWebAddress {
            get {
                return ResourceManager.GetString("AgentDownloadWebAddress", resourceCulture);
            }
        }
        
        public static string AgentProductName {
            get {
                return ResourceManager.GetString("AgentProductName", resourceCulture);
            }
        }
        
        public static string AgentProductNamePlural {
            get {
                return ResourceManager.GetString("AgentProductNamePlural", resourceCulture);
            }
        }
        
        public static string AgentServiceDescription {
            get {
                return ResourceManager.GetString("AgentServiceDescription", resourceCulture);
            }
        }
        
        public static string ApplianceDocumentationWebAddress {
            get {
                return ResourceManager.GetString("ApplianceDocumentationWebAddress", resourceCulture);
            }
        }
        
        public static string ApplianceSupportWebAddress {
            get {
                return ResourceManager.GetString("ApplianceSupportWebAddress", resourceCulture);
            }
        }
        
        public static string AutoUpdateWebAddress {
            get {
                return ResourceManager.GetString("AutoUpdateWebAddress", resourceCulture);
            }
        }
        
        public static string BMROutputLogFile {
            get {
                return ResourceManager.GetString("BMROutputLogFile", resourceCulture);
            }
        }
        
        public static string BootCDOutputLogFile {
            get {
                return ResourceManager.GetString("BootCDOutputLogFile", resourceCulture);
            }
        }
        
        public static string BucketWebAddress {
            get {
                return ResourceManager.GetString("BucketWebAddress", resourceCulture);
            }
        }
        
        public static string ClusterActiveNode {
            get {
                return ResourceManager.GetString("ClusterActiveNode", resourceCulture);
            }
        }
        
        public static string ClusterAgentProductName {
            get {
                return ResourceManager.GetString("ClusterAgentProductName", resourceCulture);
            }
        }
        
        public static string CompanyName {
            get {
                return ResourceManager.GetString("CompanyName", resourceCulture);
            }
        }
        
        public static string CompanyWebAddress {
            get {
                return ResourceManager.GetString("CompanyWebAddress", resourceCulture);
            }
        }
        
        public static string Copyright {
            get {
                return ResourceManager.GetString("Copyright", resourceCulture);
            }
        }
        
        public static string CoreProductName {
            get {
                return ResourceManager.GetString("CoreProductName", resourceCulture);
            }
        }
        
        public static string CoreProductNamePlural {
            get {
                return ResourceManager.GetString("CoreProductNamePlural", resourceCulture);
            }
        }
        
        public static string CoreServiceDescription {
            get {
                return ResourceManager.GetString("CoreServiceDescription", resourceCulture);
            }
        }
        
        public static string DetailedProductDescription {
            get {
                return ResourceManager.GetString("DetailedProductDescription", resourceCulture);
            }
        }
        
        public static string DocRetrieverAgentName {
            get {
                return ResourceManager.GetString("DocRetrieverAgentName", resourceCulture);
            }
        }
        
        public static string DocRetrieverConsoleName {
            get {
                return ResourceManager.GetString("DocRetrieverConsoleName", resourceCulture);
            }
        }
        
        public static string DocRetrieverProductName {
            get {
                return ResourceManager.GetString("DocRetrieverProductName", resourceCulture);
            }
        }
        
        public static string DocRetrieverUserGuideWebAddress {
            get {
                return ResourceManager.GetString("DocRetrieverUserGuideWebAddress", resourceCulture);
            }
        }
        
        public static string DocsWebAddress {
            get {
                return ResourceManager.GetString("DocsWebAddress", resourceCulture);
            }
        }
        
        public static string DriverInjectionProductName {
            get {
                return ResourceManager.GetString("DriverInjectionProductName", resourceCulture);
            }
        }
        
        public static string HideIntegratedHelp {
            get {
                return ResourceManager.GetString("HideIntegratedHelp", resourceCulture);
            }
        }
        
        public static string LicensePortalAddress {
            get {
                return ResourceManager.GetString("LicensePortalAddress", resourceCulture);
            }
        }
        
        public static string LicensePortalDownloads {
            get {
                return ResourceManager.GetString("LicensePortalDownloads", resourceCulture);
            }
        }
        
        public static string LinuxBucketWebAddress {
            get {
                return ResourceManager.GetString("LinuxBucketWebAddress", resourceCulture);
            }
        }
        
        public static string LinuxLiveDVD {
            get {
                return ResourceManager.GetString("LinuxLiveDVD", resourceCulture);
            }
        }
        
        public static string LocalMountUtilityProductName {
            get {
                return ResourceManager.GetString("LocalMountUtilityProductName", resourceCulture);
            }
        }
        
        public static string MailboxRestoreProductName {
            get {
                return ResourceManager.GetString("MailboxRestoreProductName", resourceCulture);
            }
        }
        
        public static string McmpProductName {
            get {
                return ResourceManager.GetString("McmpProductName", resourceCulture);
            }
        }
        
        public static string McmpServiceDescription {
            get {
                return ResourceManager.GetString("McmpServiceDescription", resourceCulture);
            }
        }
        
        public static string O3EProductName {
            get {
                return ResourceManager.GetString("O3EProductName", resourceCulture);
            }
        }
        
        public static string ObsoleteAgentServiceName {
            get {
                return ResourceManager.GetString("ObsoleteAgentServiceName", resourceCulture);
            }
        }
        
        public static string ProductConfigurationFileName {
            get {
                return ResourceManager.GetString("ProductConfigurationFileName", resourceCulture);
            }
        }
        
        public static string ProductName {
            get {
                return ResourceManager.GetString("ProductName", resourceCulture);
            }
        }
        
        public static string ProductNameSuffix {
            get {
                return ResourceManager.GetString("ProductNameSuffix", resourceCulture);
            }
        }
        
        public static string ReleaseNotesAddress {
            get {
                return ResourceManager.GetString("ReleaseNotesAddress", resourceCulture);
            }
        }
        
        public static string RootRegistryKey {
            get {
                return ResourceManager.GetString("RootRegistryKey", resourceCulture);
            }
        }
        
        public static string ShortCompanyName {
            get {
                return ResourceManager.GetString("ShortCompanyName", resourceCulture);
            }
        }
        
        public static string ShortDocRetrieverProductName {
            get {
                return ResourceManager.GetString("ShortDocRetrieverProductName", resourceCulture);
            }
        }
        
        public static string ShortProductName {
            get {
                return ResourceManager.GetString("ShortProductName", resourceCulture);
            }
        }
        
        public static string ShowCopyright {
            get {
                return ResourceManager.GetString("ShowCopyright", resourceCulture);
            }
        }
        
        public static string SupportPhoneNumber {
            get {
                return ResourceManager.GetString("SupportPhoneNumber", resourceCulture);
            }
        }
        
        public static string SupportWebAddress {
            get {
                return ResourceManager.GetString("SupportWebAddress", resourceCulture);
            }
        }
        
        public static string SupportWebAddressAlternative {
            get {
                return ResourceManager.GetString("SupportWebAddressAlternative", resourceCulture);
            }
        }
        
        public static string TechnicalSupportWebAddress {
            get {
                return ResourceManager.GetString("TechnicalSupportWebAddress", resourceCulture);
            }
        }
        
        public static string ThirdPartyContributionsLink {
            get {
                return ResourceManager.GetString("ThirdPartyContributionsLink", resourceCulture);
            }
        }
        
        public static string URCDescription {
            get {
                return ResourceManager.GetString("URCDescription", resourceCulture);
            }
        }
        
        public static string URCProductName {
            get {
                return ResourceManager.GetString("URCProductName", resourceCulture);
            }
        }
        
        public static string URCShortProductName {
            get {
                return ResourceManager.GetString("URCShortProductName", resourceCulture);
            }
        }
        
        public static string VMwareProxyName {
            get {
                return ResourceManager.GetString("VMwareProxyName", resourceCulture);
            }
        }
        
        public static string VMwareProxyServiceDescription {
            get {
                return ResourceManager.GetString("VMwareProxyServiceDescription", resourceCulture);
            }
        }
    }
}
