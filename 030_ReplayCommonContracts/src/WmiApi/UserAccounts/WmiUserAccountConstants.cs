namespace Replay.Common.Contracts.WmiApi.UserAccounts
{
    /// <summary>
    /// Contants around accessing User Accounts and relaying information about them. 
    /// </summary>
    public static class WmiUserAccountConstants
    {
        /// <summary>
        /// The Win32 user account
        /// </summary>
        public const string Win32UserAccount = "Win32_UserAccount";

        /// <summary>
        /// The Win32 group
        /// </summary>
        public const string Win32Group = "Win32_Group";

        /// <summary>
        /// The Win32 User Domain
        /// </summary>
        public const string Win32Domain = "Win32_NTDomain";

        /// <summary>
        /// The Win32 item name
        /// </summary>
        public const string Win32ItemName = "Name";
        /// <summary>
        /// The Win32 item description
        /// </summary>
        public const string Win32ItemDescription = "Description";
        /// <summary>
        /// Property names read from Win32_UserAccount instances. LocalAccount is a boolean
        /// property.
        /// </summary>
        public const string Win32UserAccountDomain = "Domain";
        public const string Win32UserAccountIsLocalAccount = "LocalAccount";

        /// <summary>
        /// The Win32 item status
        /// </summary>
        public const string Win32ItemStatus = "Status";
        /// <summary>
        /// The Win32 item caption
        /// </summary>
        public const string Win32ItemCaption = "Caption";

        /// <summary>
        /// The Win32 item domain
        /// </summary>
        public const string Win32ItemDomain = "Domain";
        /// <summary>
        /// The Win32 item domain name
        /// </summary>
        public const string Win32ItemDomainName = "DomainName";
        /// <summary>
        /// The Win32 item domain Dns Forest Name
        /// </summary>
        public const string Win32ItemDomainDnsName = "DnsForestName";
        /// <summary>
        /// The Win32 item domain unique ID
        /// </summary>
        public const string Win32ItemDomainGuid = "DomainGuid";
        /// <summary>
        /// The Win32 item domain controller IP address
        /// </summary>
        public const string Win32ItemDomainControllerAddress = "DomainControllerAddress";
        /// <summary>
        /// The Win32 item domain controller name
        /// </summary>
        public const string Win32ItemDomainControllerName = "DomainControllerName";
        /// <summary>
        /// The Win32 item part of domain
        /// </summary>
        public const string Win32ItemPartOfDomain = "PartOfDomain";
        /// <summary>
        /// The Win32 SID
        /// </summary>
        public const string Win32ItemSid = "SID";


        /// <summary>
        /// The User account administrators group regular expression pattern
        /// </summary>
        public const string UserAccountAdministratorsGroupRegex = @"^S-1-5-32-544$";

        /// <summary>
        /// The User account domain administrators group regular expression pattern
        /// </summary>
        public const string UserAccountDomainAdminsGroupRegex = @"^S-1-5-21-..+-512$";

        /// <summary>
        /// The get user account groups
        /// </summary>
        public const string GetUserAccountGroups = "Associators Of {{Win32_UserAccount.Name='{0}',Domain='{1}'}} Where AssocClass = Win32_GroupUser";
    }
}
