using System.Runtime.Serialization;
using System;

namespace Replay.Common.WhiteLabeling.Contracts
{
    /// <summary>
    /// The whiteLabelingInformation data contract object.
    /// </summary>
    [Serializable]
    [DataContract(Name = "whiteLabelingInformation", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class WhiteLabelingInformation : IWhiteLabelingInformation, IEquatable<WhiteLabelingInformation>
    {
        /// <summary>
        /// Cache for IsWhiteLabeled. Null means "not yet decided"; the getter then compares this
        /// object against GetDefault() once and stores the answer. After that, neither later
        /// property changes nor a fresh comparison updates it. Only an explicit set, including one
        /// made by deserialization of the isWhiteLabeled member, replaces it. The field itself is
        /// not a data member, so only the property travels over the wire.
        /// </summary>
        private bool? _isWhiteLabeled;

        /// <summary>
        /// Constructor
        /// </summary>
        public WhiteLabelingInformation()
        {
            ShowCopyright = true;
            // O3EProductName is the only brand string seeded in the constructor. Every other
            // string property starts as null until set. Note that Equals dereferences each string
            // property on this instance, so comparing a partly filled object throws
            // NullReferenceException on the first null property it reaches.
            O3EProductName = WhiteLabelStrings.O3EProductName;
        }

        /// <summary>
        /// Gets/sets the Agent download web address
        /// </summary>
        [DataMember(Name = "agentDownloadWebAddress")]
        [Placeholder (Name = "<agentDownloadWebAddress>")]
        public string AgentDownloadWebAddress { get; set; }

        /// <summary>
        /// Gets/sets the Agent product name
        /// </summary>
        [DataMember (Name = "agentProductName")]
        [Placeholder(Name = "<agentProductName>")]
        public string AgentProductName { get; set; }

        /// <summary>
        /// Gets/sets the Agent product name (plural)
        /// </summary>
        [DataMember(Name = "agentProductNamePlural")]
        [Placeholder(Name = "<agentProductNamePlural>")]
        public string AgentProductNamePlural { get; set; }

        /// <summary>
        /// Gets/sets the Cluster product name
        /// </summary>
        [DataMember(Name = "clusterAgentProductName")]
        [Placeholder(Name = "<clusterAgentProductName>")]
        public string ClusterAgentProductName { get; set; }

        /// <summary>
        /// Gets/sets the text to be displayed for active cluster nodes
        /// </summary>
        [DataMember(Name = "clusterActiveNode")]
        [Placeholder(Name = "<clusterActiveNode>")]
        public string ClusterActiveNode { get; set; }

        /// <summary>
        /// Gets/sets the Windows agent service name
        /// </summary>
        [DataMember(Name = "agentServiceName")]
        [Placeholder(Name = "<agentServiceName>")]
        public string AgentServiceName { get; set; }

        /// <summary>
        /// Gets/sets the Linux agent service name. N.B. THIS MUST BE IN LOWER CASE WITH NO SPACES
        /// as this value is used when creating directory names in Linux and Linux file systems are
        /// case sensitive.
        /// </summary>
        [DataMember(Name = "agentServiceNameLinux")]
        [Placeholder(Name = "<agentServiceNameLinux>")]
        public string AgentServiceNameLinux  { get; set; }

        /// <summary>
        /// Gets/sets the Linux package service name. N.B. THIS MUST BE IN LOWER CASE as this value
        /// is used when creating directory names and downloading package files from an update
        /// repository in Linux and Linux file systems and protocols are case sensitive.
        /// </summary>
        [DataMember(Name = "agentPackageNameLinux")]
        [Placeholder(Name = "<agentPackageNameLinux>")]
        public string AgentPackageNameLinux { get; set; }

        /// <summary>
        /// Gets/sets the Linux mono package name. N.B. THIS MUST BE IN LOWER CASE as this value is
        /// used when creating directory names and downloading package files from an update
        /// repository in Linux and Linux file systems and protocols are case sensitive.
        /// </summary>
        [DataMember(Name = "monoPackageNameLinux")]
        [Placeholder(Name = "<monoPackageNameLinux>")]
        public string MonoPackageNameLinux { get; set; }

        /// <summary>
        /// Gets/sets the Linux software repository name. N.B. THIS MUST BE IN LOWER CASE as this
        /// value is used when creating directory names and downloading repo data files from an
        /// update repository in Linux and Linux file systems and protocols are case sensitive.
        /// The name must also not contain spaces.
        /// </summary>
        [DataMember(Name = "softwareRepositoryNameLinux")]
        [Placeholder(Name = "<softwareRepositoryNameLinux>")]
        public string SoftwareRepositoryNameLinux { get; set; }

        /// <summary>
        /// Gets/sets the Linux configuration utility name. N.B. THIS MUST BE IN LOWER CASE as this
        /// value is used when creating directory names and downloading package files from an
        /// update repository in Linux and Linux file systems and protocols are case sensitive.
        /// </summary>
        [DataMember(Name = "configurationUtilityNameLinux")]
        [Placeholder(Name = "<onfigurationUtilityNameLinux>")]
        public string ConfigurationUtilityNameLinux { get; set; }

        /// <summary>
        /// Gets/sets the agent service description
        /// </summary>
        [DataMember(Name = "agentServiceDescription")]
        [Placeholder(Name = "<agentServiceDescription>")]
        public string AgentServiceDescription { get; set; }

        /// <summary>
        /// Gets/sets the autoupdate web address
        /// </summary>
        [DataMember(Name = "autoUpdateWebAddress")]
        [Placeholder(Name = "<autoUpdateWebAddress>")]
        public string AutoUpdateWebAddress { get; set; }

        /// <summary>
        /// Gets/sets the bucket web address
        /// </summary>
        [DataMember(Name = "bucketWebAddress")]
        [Placeholder(Name = "<bucketWebAddress>")]
        public string BucketWebAddress { get; set; }

        /// <summary>
        /// Gets/sets the Linux bucket web address
        /// </summary>
        [DataMember(Name = "linuxBucketWebAddress")]
        [Placeholder(Name = "<linuxBucketWebAddress>")]
        public string LinuxBucketWebAddress { get; set; }

        /// <summary>
        /// Gets/sets the company name
        /// </summary>
        [DataMember(Name = "companyName")]
        [Placeholder(Name = "<companyName>")]
        public string CompanyName { get; set; }

        /// <summary>
        /// Gets/sets the company web address
        /// </summary>
        [DataMember(Name = "companyWebAddress")]
        [Placeholder(Name = "<companyWebAddress>")]
        public string CompanyWebAddress { get; set; }

        /// <summary>
        /// Gets/sets the copyright
        /// </summary>
        [DataMember(Name = "copyright")]
        [Placeholder(Name = "<copyright>")]
        public string Copyright { get; set; }

        /// <summary>
        /// Gets/sets the core product name
        /// </summary>
        [DataMember(Name = "coreProductName")]
        [Placeholder(Name = "<coreProductName>")]
        public string CoreProductName { get; set; }

        /// <summary>
        /// Gets/sets the core product name (plural)
        /// </summary>
        [DataMember(Name = "coreProductNamePlural")]
        [Placeholder(Name = "<coreProductNamePlural>")]
        public string CoreProductNamePlural { get; set; }

        /// <summary>
        /// Gets/sets the core service name
        /// </summary>
        [DataMember(Name = "coreServiceName")]
        [Placeholder(Name = "<coreServiceName>")]
        public string CoreServiceName { get; set; }

        /// <summary>
        /// Gets/sets the core service description
        /// </summary>
        [DataMember(Name = "coreServiceDescription")]
        [Placeholder(Name = "<coreServiceDescription>")]
        public string CoreServiceDescription { get; set; }

        /// <summary>
        /// Gets/sets the documentation web address
        /// </summary>
        [DataMember(Name = "docsWebAddress")]
        [Placeholder(Name = "<docsWebAddress>")]
        public string DocsWebAddress { get; set; }

        /// <summary>
        /// Gets/sets the new product name for Doc Retriever
        /// </summary>
        [DataMember(Name = "docRetrieverProductName")]
        [Placeholder(Name = "<docRetrieverProductName>")]
        public string DocRetrieverProductName { get; set; }

        /// <summary>
        /// Gets/sets the user guide web address for Doc Retriever
        /// </summary>
        [DataMember(Name = "docRetrieverUserGuideWebAddress")]
        [Placeholder(Name = "<docRetrieverUserGuideWebAddress>")]
        public string DocRetrieverUserGuideWebAddress { get; set; }

        /// <summary>
        /// Gets/sets the short product name for Doc Retriever
        /// </summary>
        [DataMember(Name = "shortDocRetrieverProductName")]
        [Placeholder(Name = "<shortDocRetrieverProductName>")]
        public string ShortDocRetrieverProductName { get; set; }

        /// <summary>
        /// Gets/sets the agent name for Doc Retriever
        /// </summary>
        [DataMember(Name = "docRetrieverAgentName")]
        [Placeholder(Name = "<docRetrieverAgentName>")]
        public string DocRetrieverAgentName { get; set; }

        /// <summary>
        /// Gets/sets the console name for Doc Retriever
        /// </summary>
        [DataMember(Name = "docRetrieverConsoleName")]
        [Placeholder(Name = "<docRetrieverConsoleName>")]
        public string DocRetrieverConsoleName { get; set; }

        /// <summary>
        /// Gets/sets the Local Mount Utility
        /// </summary>
        [DataMember(Name = "localMountUtilityProductName")]
        [Placeholder(Name = "<localMountUtilityProductName>")]
        public string LocalMountUtilityProductName { get; set; }

        /// <summary>
        /// Gets/sets the Mailbox Restore product name
        /// </summary>
        [DataMember(Name = "mailboxRestoreProductName")]
        [Placeholder(Name = "<mailboxRestoreProductName>")]
        public string MailboxRestoreProductName { get; set; }

        /// <summary>
        /// Gets/sets the product name
        /// </summary>
        [DataMember(Name = "productName")]
        [Placeholder(Name = "<productName>")]
        public string ProductName { get; set; }

        /// <summary>
        /// Gets/sets the short product name
        /// </summary>
        [DataMember(Name = "shortProductName")]
        [Placeholder(Name = "<shortProductName>")]
        public string ShortProductName { get; set; }

        /// <summary>
        /// Gets/sets the product name suffix
        /// </summary>
        [DataMember(Name = "productNameSuffix")]
        [Placeholder(Name = "<productNameSuffix>")]
        public string ProductNameSuffix { get; set; }

        /// <summary>
        /// Gets/sets the short company name
        /// </summary>
        [DataMember(Name = "shortCompanyName")]
        [Placeholder(Name = "<shortCompanyName>")]
        public string ShortCompanyName { get; set; }

        /// <summary>
        /// Gets/sets the support web address
        /// </summary>
        [DataMember(Name = "supportWebAddress")]
        [Placeholder(Name = "<supportWebAddress>")]
        public string SupportWebAddress { get; set; }

        /// <summary>
        /// Gets/sets the appliance support web address
        /// </summary>
        [DataMember(Name = "applianceSupportWebAddress")]
        [Placeholder(Name = "<applianceSupportWebAddress>")]
        public string ApplianceSupportWebAddress { get; set; }

        /// <summary>
        /// Gets/sets the link to the Appliance online documentation.
        /// </summary>
        [DataMember(Name = "applianceDocumentationWebAddress")]
        [Placeholder(Name = "<applianceDocumentationWebAddress>")]
        public string ApplianceDocumentationWebAddress { get; set; }

        /// <summary>
        /// Gets/sets the technical support web address
        /// </summary>
        [DataMember(Name = "technicalSupportWebAddress")]
        [Placeholder(Name = "<technicalSupportWebAddress>")]
        public string TechnicalSupportWebAddress { get; set; }

        /// <summary>
        /// Gets/sets the support web address (alternative)
        /// </summary>
        [DataMember(Name = "supportWebAddressAlternative")]
        [Placeholder(Name = "<supportWebAddressAlternative>")]
        public string SupportWebAddressAlternative { get; set; }

        /// <summary>
        /// Gets/sets the support phone number
        /// </summary>
        [DataMember(Name = "supportPhoneNumber")]
        [Placeholder(Name = "<supportPhoneNumber>")]
        public string SupportPhoneNumber { get; set; }

        /// <summary>
        /// Gets/sets whether the integrated help should be removed
        /// </summary>
        [DataMember(Name = "hideIntegratedHelp")]
        public bool HideIntegratedHelp { get; set; }

        /// <summary>
        /// Gets/sets the release notes address.
        /// </summary>
        [DataMember(Name = "releaseNotesAddress")]
        [Placeholder(Name = "<releaseNotesAddress>")]
        public string ReleaseNotesAddress { get; set; }

        /// <summary>
        /// Gets/sets whether the copyright should be shown in user interfaces.
        /// </summary>
        [DataMember(Name = "showCopyright")]
        public bool ShowCopyright { get; set; }

        /// <summary>
        /// Gets/sets the URC product name.
        /// </summary>
        [DataMember(Name = "universalRecoveryConsoleProductName")]
        [Placeholder(Name = "<universalRecoveryConsoleProductName>")]
        public string UniversalRecoveryConsoleProductName { get; set; }
        /// <summary>
        /// Gets/sets the license portal web address
        /// </summary>
        [DataMember(Name = "licensePortalAddress")]
        [Placeholder(Name = "<licensePortalAddress>")]
        public string LicensePortalAddress { get; set; }

        /// <summary>
        /// Gets/sets the detailed product description.
        /// </summary>
        [DataMember(Name = "detailedProductDescription")]
        [Placeholder(Name = "<detailedProductDescription>")]
        public string DetailedProductDescription { get; set; }

        /// <summary>
        /// Gets/sets the Third Party Contributions documentation link.
        /// </summary>
        [DataMember(Name = "thirdPartyContributionsLink")]
        [Placeholder(Name = "<thirdPartyContributionsLink>")]
        public string ThirdPartyContributionsLink { get; set; }

        /// <summary>
        /// The VMware Proxy Agent product name
        /// </summary>
        [DataMember(Name = "vmwareProxyName")]
        public string VMwareProxyName { get; set; }

        /// <summary>
        /// The VMware Proxy Agent service description
        /// </summary>
        [DataMember(Name = "vmwareProxyServiceDescription")]
        public string VMwareProxyServiceDescription { get; set; }

        /// <summary>
        /// The VMware Proxy Agent service name
        /// </summary>
        [DataMember(Name = "vmwareProxyServiceName")]
        public string VMwareProxyServiceName { get; set; }

        /// <summary>
        /// Gets/sets the o3e Product name
        /// </summary>
        [DataMember(Name = "o3eProductName")]
        [Placeholder(Name = "<o3eProductName>")]
        public string O3EProductName { get; set; }

        /// <summary>
        /// Gets/sets whether this object is whitelabeled
        /// Determined by comparing this object with the default instance. If equal then not
        /// whitelabeled otherwise it is
        /// </summary>
        [DataMember(Name = "isWhiteLabeled")]
        public bool IsWhiteLabeled
        {
            // The first read decides the value by a full comparison with the built-in default and
            // then caches it. An object that is edited after that first read keeps reporting the
            // old answer. Set IsWhiteLabeled explicitly, or read it only after all fields are
            // final, if the answer must reflect later edits.
            get
            {
                // No value yet means neither a setter call nor deserialization has supplied one.
                // Only then is the comparison run, so a value that arrives over the wire always
                // wins over a local computation.
                if (!_isWhiteLabeled.HasValue)
                {
                    _isWhiteLabeled = !Equals(GetDefault());
                }

                // Safe to read .Value: the branch above guarantees the nullable is filled whenever
                // the setter was never called.
                return _isWhiteLabeled.Value;
            }
            // Serialization writes the computed answer and deserialization pushes it back through
            // this setter. A receiver therefore keeps the sender's verdict instead of comparing
            // against its own defaults, which could differ if the two sides carry different
            // WhiteLabelStrings.
            set
            {
                // This pins the value for good: the getter never recomputes once a value is set,
                // even if the fields later change.
                _isWhiteLabeled = value;
            }
        }


        /// <summary>
        /// Gets a whitelabelinginformation object defaulted to replay
        /// </summary>
        public static WhiteLabelingInformation GetDefault()
        {
            // The Linux names below take ShortProductName, join parts with "-", strip every space
            // and lower-case the result, so they meet the lower-case, no-space rule of those
            // properties. For example, a short name "Ab" with agent name "Agent X" gives the agent
            // service name "AbAgentX" and the Linux name "ab-agentx". Windows service names are
            // only concatenated and space-stripped, with case kept. AgentServiceDescription fills
            // {0} with CoreProductName. VMwareProxyServiceDescription fills {0} with
            // ShortProductName and {1} with CoreProductName, so the resource texts must carry
            // exactly those placeholders or string.Format throws FormatException.
            // HideIntegratedHelp and ShowCopyright come from strings through ParseBool, so
            // unreadable text turns either flag off.
            return new Replay.Common.WhiteLabeling.Contracts.WhiteLabelingInformation()
            {
                AgentDownloadWebAddress = WhiteLabelStrings.AgentDownloadWebAddress,
                AgentProductName = WhiteLabelStrings.AgentProductName,
                AgentProductNamePlural = WhiteLabelStrings.AgentProductNamePlural,
                ApplianceDocumentationWebAddress = WhiteLabelStrings.ApplianceDocumentationWebAddress,
                ClusterAgentProductName = WhiteLabelStrings.ClusterAgentProductName,
                ClusterActiveNode = WhiteLabelStrings.ClusterActiveNode,
                AutoUpdateWebAddress = WhiteLabelStrings.AutoUpdateWebAddress,
                DocRetrieverProductName =WhiteLabelStrings.DocRetrieverProductName,
                DocRetrieverUserGuideWebAddress = WhiteLabelStrings.DocRetrieverUserGuideWebAddress,
                ShortDocRetrieverProductName = WhiteLabelStrings.ShortDocRetrieverProductName,
                DocRetrieverAgentName = WhiteLabelStrings.DocRetrieverAgentName,
                DocRetrieverConsoleName = WhiteLabelStrings.DocRetrieverConsoleName,
                DocsWebAddress = WhiteLabelStrings.DocsWebAddress,
                CompanyName = WhiteLabelStrings.CompanyName,
                CompanyWebAddress = WhiteLabelStrings.CompanyWebAddress,
                Copyright = WhiteLabelStrings.Copyright,
                CoreProductName = WhiteLabelStrings.CoreProductName,
                CoreProductNamePlural = WhiteLabelStrings.CoreProductNamePlural,
                LocalMountUtilityProductName = WhiteLabelStrings.LocalMountUtilityProductName,
                MailboxRestoreProductName = WhiteLabelStrings.MailboxRestoreProductName,
                ProductName = WhiteLabelStrings.ProductName,
                ShortProductName = WhiteLabelStrings.ShortProductName,
                ProductNameSuffix = WhiteLabelStrings.ProductNameSuffix,
                LicensePortalAddress = WhiteLabelStrings.LicensePortalAddress,
                ShortCompanyName = WhiteLabelStrings.ShortCompanyName,
                SupportWebAddress = WhiteLabelStrings.SupportWebAddress,
                TechnicalSupportWebAddress = WhiteLabelStrings.TechnicalSupportWebAddress,
                ApplianceSupportWebAddress = WhiteLabelStrings.ApplianceSupportWebAddress,
                SupportWebAddressAlternative = WhiteLabelStrings.SupportWebAddressAlternative,
                SupportPhoneNumber = WhiteLabelStrings.SupportPhoneNumber,
                VMwareProxyName = WhiteLabelStrings.VMwareProxyName,
                AgentServiceName =
                    (WhiteLabelStrings.ShortProductName + WhiteLabelStrings.AgentProductName).Replace(" ", string.Empty),
                AgentServiceNameLinux =
                    (WhiteLabelStrings.ShortProductName + "-" + WhiteLabelStrings.AgentProductName).Replace(" ", string.Empty).ToLowerInvariant(),
                AgentPackageNameLinux =
                    (WhiteLabelStrings.ShortProductName + "-" + WhiteLabelStrings.AgentProductName).Replace(" ", string.Empty).ToLowerInvariant(),
                MonoPackageNameLinux =
                    (WhiteLabelStrings.ShortProductName + "-mono").Replace(" ", string.Empty).ToLowerInvariant(),
                SoftwareRepositoryNameLinux =
                    (WhiteLabelStrings.ShortProductName).Replace(" ", string.Empty).ToLowerInvariant(),
                ConfigurationUtilityNameLinux =
                    (WhiteLabelStrings.ShortProductName + "-config").Replace(" ", string.Empty).ToLowerInvariant(),
                CoreServiceName =
                    (WhiteLabelStrings.ShortProductName + WhiteLabelStrings.CoreProductName).Replace(" ", string.Empty),
                VMwareProxyServiceName =
                    (WhiteLabelStrings.ShortProductName + WhiteLabelStrings.VMwareProxyName).Replace(" ", string.Empty),
                AgentServiceDescription =
                    string.Format(
                        System.Globalization.CultureInfo.CurrentCulture,
                        WhiteLabelStrings.AgentServiceDescription,
                        WhiteLabelStrings.CoreProductName),
                CoreServiceDescription = WhiteLabelStrings.CoreServiceDescription,
                VMwareProxyServiceDescription = 
                    string.Format(
                        System.Globalization.CultureInfo.CurrentCulture,
                        WhiteLabelStrings.VMwareProxyServiceDescription,
                        WhiteLabelStrings.ShortProductName,
                        WhiteLabelStrings.CoreProductName),
                HideIntegratedHelp = ParseBool(WhiteLabelStrings.HideIntegratedHelp),
                ReleaseNotesAddress = WhiteLabelStrings.ReleaseNotesAddress,
                ShowCopyright = ParseBool(WhiteLabelStrings.ShowCopyright),
                UniversalRecoveryConsoleProductName = WhiteLabelStrings.URCProductName,
                DetailedProductDescription = WhiteLabelStrings.DetailedProductDescription,
                ThirdPartyContributionsLink = WhiteLabelStrings.ThirdPartyContributionsLink,
                BucketWebAddress = WhiteLabelStrings.BucketWebAddress,
                LinuxBucketWebAddress = WhiteLabelStrings.LinuxBucketWebAddress,
                O3EProductName = WhiteLabelStrings.O3EProductName
            };
        }

        /// <summary>
        /// Equals override.
        /// </summary>
        /// <param name="other">
        /// The other object.
        /// </param>
        /// <returns>
        /// True if objects are equal.
        /// </returns>
        public bool Equals(WhiteLabelingInformation other)
        {
            // Null guard for the typed overload only. Because Equals(object) is not overridden,
            // IsWhiteLabeled's call resolves to this overload through overload resolution on the
            // static type, which picks this one.
            if (other == null)
            {
                // A null other is never equal, so a null default would mark the object as
                // white-labeled. GetDefault() never returns null.
                return false;
            }

            // The comparison is ordinal and case-sensitive on every string, and it short-circuits
            // on the first mismatch. VMwareProxyServiceName and VMwareProxyServiceDescription are
            // not compared, so changing only those does not make IsWhiteLabeled true. A property
            // added to the class must also be added here, or it will be ignored when deciding
            // white-labeling.
            return this.AgentDownloadWebAddress.Equals(other.AgentDownloadWebAddress)
            && this.AgentProductName.Equals(other.AgentProductName)
            && this.AgentProductNamePlural.Equals(other.AgentProductNamePlural)
            && this.ClusterAgentProductName.Equals(other.ClusterAgentProductName)
            && this.ClusterActiveNode.Equals(other.ClusterActiveNode)
            && this.AutoUpdateWebAddress.Equals(other.AutoUpdateWebAddress)
            && this.BucketWebAddress.Equals(other.BucketWebAddress)
            && this.LinuxBucketWebAddress.Equals(other.LinuxBucketWebAddress)
            && this.CompanyName.Equals(other.CompanyName)
            && this.CompanyWebAddress.Equals(other.CompanyWebAddress)
            && this.Copyright.Equals(other.Copyright)
            && this.CoreProductName.Equals(other.CoreProductName)
            && this.CoreProductNamePlural.Equals(other.CoreProductNamePlural)
            && this.DocsWebAddress.Equals(other.DocsWebAddress)
            && this.DocRetrieverProductName.Equals(other.DocRetrieverProductName)
            && this.DocRetrieverUserGuideWebAddress.Equals(other.DocRetrieverUserGuideWebAddress)
            && this.ShortDocRetrieverProductName.Equals(other.ShortDocRetrieverProductName)
            && this.DocRetrieverAgentName.Equals(other.DocRetrieverAgentName)
            && this.DocRetrieverConsoleName.Equals(other.DocRetrieverConsoleName)
            && this.LocalMountUtilityProductName.Equals(other.LocalMountUtilityProductName)
            && this.MailboxRestoreProductName.Equals(other.MailboxRestoreProductName)
            && this.ProductName.Equals(other.ProductName)
            && this.ShortProductName.Equals(other.ShortProductName)
            && this.ProductNameSuffix.Equals(other.ProductNameSuffix)
            && this.ShortCompanyName.Equals(other.ShortCompanyName)
            && this.SupportWebAddress.Equals(other.SupportWebAddress)
            && this.SupportWebAddressAlternative.Equals(other.SupportWebAddressAlternative)
            && this.ApplianceSupportWebAddress.Equals(other.ApplianceSupportWebAddress)
            && this.ApplianceDocumentationWebAddress.Equals(other.ApplianceDocumentationWebAddress)
            && this.TechnicalSupportWebAddress.Equals(other.TechnicalSupportWebAddress)
            && this.SupportPhoneNumber.Equals(other.SupportPhoneNumber)
            && this.HideIntegratedHelp.Equals(other.HideIntegratedHelp)
            && this.ReleaseNotesAddress.Equals(other.ReleaseNotesAddress)
            && this.ShowCopyright.Equals(other.ShowCopyright)
            && this.UniversalRecoveryConsoleProductName.Equals(other.UniversalRecoveryConsoleProductName)
            && this.LicensePortalAddress.Equals(other.LicensePortalAddress)
            && this.DetailedProductDescription.Equals(other.DetailedProductDescription)
            && this.ThirdPartyContributionsLink.Equals(other.ThirdPartyContributionsLink)
            && this.VMwareProxyName.Equals(other.VMwareProxyName)
            && this.AgentServiceName.Equals(other.AgentServiceName)
            && this.AgentServiceNameLinux.Equals(other.AgentServiceNameLinux)
            && this.AgentPackageNameLinux.Equals(other.AgentPackageNameLinux)
            && this.MonoPackageNameLinux.Equals(other.MonoPackageNameLinux)
            && this.SoftwareRepositoryNameLinux.Equals(other.SoftwareRepositoryNameLinux)
            && this.ConfigurationUtilityNameLinux.Equals(other.ConfigurationUtilityNameLinux)
            && this.AgentServiceDescription.Equals(other.AgentServiceDescription)
            && this.CoreServiceName.Equals(other.CoreServiceName)
            && this.O3EProductName.Equals(other.O3EProductName)
            && this.CoreServiceDescription.Equals(other.CoreServiceDescription);
        }

        /// <summary>
        /// Parses the bool.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <returns>
        /// False if can't be parsed.
        /// </returns>
        private static bool ParseBool(string value)
        {
            // Only "true" or "false" in any letter case, optionally padded with whitespace, parse
            // successfully. Null, empty or any other text yields false, and never an exception.
            bool result;
            // TryParse leaves result false when parsing fails, and the && makes that explicit.
            // Both a failed parse and a parsed "false" give false.
            return bool.TryParse(value, out result) && result;
        }
    }
}
