using System.Runtime.Serialization;

namespace Replay.Common.WhiteLabeling.Contracts
{
    /// <summary>
    /// The ProductInformation data contract object
    /// </summary>
    [DataContract(Name = "ProductInfo", Namespace  = "")]
    public class ProductInfo
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ProductInfo()
        {
            ShowCopyright = "True";
        }

        /// <summary>
        /// Gets/sets the Agent download web address
        /// </summary>
        [DataMember]
        public string AgentDownloadWebAddress { get; set; }

        /// <summary>
        /// Gets/sets the Agent product name
        /// </summary>
        [DataMember]
        public string AgentProductName { get; set; }

        /// <summary>
        /// Gets/sets the Agent product name (plural)
        /// </summary>
        [DataMember]
        public string AgentProductNamePlural { get; set; }

        /// <summary>
        /// Gets/sets the Cluster product name
        /// </summary>
        [DataMember]
        public string ClusterAgentProductName { get; set; }

        /// <summary>
        /// Gets/sets the text to be displayed for active cluster nodes
        /// </summary>
        [DataMember]
        public string ClusterActiveNode { get; set; }

        /// <summary>
        /// Gets/sets the autoupdate web address
        /// </summary>
        [DataMember]
        public string AutoUpdateWebAddress { get; set; }

        /// <summary>
        /// Gets/sets the bucket web address
        /// </summary>
        [DataMember]
        public string BucketWebAddress { get; set; }

        /// <summary>
        /// Gets/sets the company name
        /// </summary>
        [DataMember]
        public string CompanyName { get; set; }

        /// <summary>
        /// Gets/sets the company web address
        /// </summary>
        [DataMember]
        public string CompanyWebAddress { get; set; }

        /// <summary>
        /// Gets/sets the component name
        /// </summary>
        [DataMember]
        public string ComponentName { get; set; }

        /// <summary>
        /// Gets/sets the copyright
        /// </summary>
        [DataMember]
        public string Copyright { get; set; }

        /// <summary>
        /// Gets/sets the core product name
        /// </summary>
        [DataMember]
        public string CoreProductName { get; set; }

        /// <summary>
        /// Gets/sets the core product name (plural)
        /// </summary>
        [DataMember]
        public string CoreProductNamePlural { get; set; }

        /// <summary>
        /// Gets/sets the documentation web address
        /// </summary>
        [DataMember]
        public string DocsWebAddress { get; set; }

        /// <summary>
        /// Gets/sets the new product name for Doc Retriever
        /// </summary>
        [DataMember]
        public string DocRetrieverProductName { get; set; }

        /// <summary>
        /// Gets/sets the user guide web address for Doc Retriever
        /// </summary>
        [DataMember]
        public string DocRetrieverUserGuideWebAddress { get; set; }

        /// <summary>
        /// Gets/sets the short product name for Doc Retriever
        /// </summary>
        [DataMember]
        public string ShortDocRetrieverProductName { get; set; }

        /// <summary>
        /// Gets/sets the agent name for Doc Retriever
        /// </summary>
        [DataMember]
        public string DocRetrieverAgentName { get; set; }

        /// <summary>
        /// Gets/sets the console name for Doc Retriever
        /// </summary>
        [DataMember]
        public string DocRetrieverConsoleName { get; set; }

        /// <summary>
        /// Gets/sets the Local Mount Utility
        /// </summary>
        [DataMember]
        public string LocalMountUtilityProductName { get; set; }

        /// <summary>
        /// Gets/sets the Mailbox Restore product name
        /// </summary>
        [DataMember]
        public string MailboxRestoreProductName { get; set; }

        /// <summary>
        /// Gets/sets the product name
        /// </summary>
        [DataMember]
        public string ProductName { get; set; }

        /// <summary>
        /// Gets/sets the short product name
        /// </summary>
        [DataMember]
        public string ShortProductName { get; set; }

        /// <summary>
        /// Gets/sets the product name suffix
        /// </summary>
        [DataMember]
        public string ProductNameSuffix { get; set; }

        /// <summary>
        /// Gets/sets the license portal address
        /// </summary>
        [DataMember]
        public string LicensePortalAddress { get; set; }



        /// <summary>
        /// Gets/sets the short company name
        /// </summary>
        [DataMember]
        public string ShortCompanyName { get; set; }

        /// <summary>
        /// Gets/sets the support web address
        /// </summary>
        [DataMember]
        public string SupportWebAddress { get; set; }

        /// <summary>
        /// Gets/sets the technical support web address
        /// </summary>
        [DataMember]
        public string TechnicalSupportWebAddress { get; set; }

        /// <summary>
        /// Gets/sets the appliance support web address
        /// </summary>
        [DataMember]
        public string ApplianceSupportWebAddress { get; set; }

        /// <summary>
        /// Returns the link to the online documentation for the Appliance.
        /// </summary>
        [DataMember]
        public string ApplianceDocumentationWebAddress { get; set; }

        /// <summary>
        /// Gets/sets the support web address (alternative)
        /// </summary>
        [DataMember]
        public string SupportWebAddressAlternative { get; set; }

        /// <summary>
        /// Gets/sets the support phone number
        /// </summary>
        [DataMember]
        public string SupportPhoneNumber { get; set; }

        /// <summary>
        /// Gets/sets whether the integrated help should be removed
        /// </summary>
        [DataMember]
        public string HideIntegratedHelp { get; set; }

        /// <summary>
        /// Gets/sets the release notes address.
        /// </summary>
        [DataMember]
        public string ReleaseNotesAddress { get; set; }

        /// <summary>
        /// Gets/sets whether the copyright should be shown in user interfaces.
        /// </summary>
        [DataMember]
        public string ShowCopyright { get; set; }

        /// <summary>
        /// Gets/sets the URC product name.
        /// </summary>
        [DataMember]
        public string UniversalRecoveryConsoleProductName { get; set; }

        /// <summary>
        /// Gets/sets the detailed product description.
        /// </summary>
        [DataMember]
        public string DetailedProductDescription { get; set; }

        /// <summary>
        /// Gets/sets the Third Party Contributions documentation link.
        /// </summary>
        [DataMember]
        public string ThirdPartyContributionsLink { get; set; }

        /// <summary>
        /// The Name of our VMware Proxy
        /// </summary>
        [DataMember]
        public string VMwareProxyName { get; set; }
    }
}
