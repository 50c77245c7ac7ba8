/*
 * Collects the strings used to work with shares through WMI: class names, method names, and the
 * property or parameter names read from or written to their objects. Callers pass these instead of
 * literals, so each must match the WMI schema name exactly.
 */
namespace Replay.Common.Contracts.WmiApi.Share
{
    /// <summary>
    ///    Provides constants used for working with WMI to create, enumerate, secure, and delete shares.
    /// </summary>
    public static class WmiShareConstants
    {
        /// <summary>
        ///    The WIN32 share name.
        /// </summary>
        public const string Win32Share = "Win32_Share";

        /// <summary>
        ///    The WIN32 trustee name.
        /// </summary>
        public const string Win32Trustee = "Win32_Trustee";

        /// <summary>
        ///    The WIN32 access control entry name.
        /// </summary>
        public const string Win32Ace = "Win32_Ace";

        /// <summary>
        /// Class names for the security descriptor and for listing connections and sessions on the
        /// server.
        /// </summary>
        public const string Win32SecurityDescriptor = "Win32_SecurityDescriptor";

        public const string Win32ServerConnection = "Win32_ServerConnection";

        public const string Win32ServerSession = "Win32_ServerSession";


        /// <summary>
        ///    The WMI share create named constants.
        /// </summary>
        public const string CreateShare = "Create";
        /// <summary>
        /// Method names called through WMI on Win32_Share.
        /// </summary>
        public const string DeleteShare = "Delete";

        /// <summary>
        /// Input parameter names passed to Create; several repeat the property names below.
        /// </summary>
        public const string CreateShareAccess = "Access";
        public const string CreateShareName = "Name";
        public const string CreateSharePath = "Path";
        public const string CreateShareType = "Type";
        public const string CreateShareDescription = "Description";

        /// <summary>
        /// Property names read from Win32_Share instances; Name, ShareName and CreateShareName hold
        /// the same string, so any of them works.
        /// </summary>
        public const string ShareAccessMask = "AccessMask";
        public const string ShareAllowMaximum = "AllowMaximum";
        public const string ShareCaption = "Caption";
        public const string ShareDescription = "Description";
        public const string ShareInstallDate = "InstallDate";
        public const string ShareMaximumAllowed = "MaximumAllowed";
        public const string Name = "Name";
        public const string SharePath = "Path";
        public const string ShareStatus = "Status";
        /// <summary>
        /// Inside this class, ShareType refers to this string and hides the ShareType enum of the
        /// same namespace, so code here must qualify the enum.
        /// </summary>
        public const string ShareType = "Type";
        public const string ShareName = "Name";
        public const string UserName = "UserName";

        /// <summary>
        /// Property of Win32_Trustee that holds the account SID.
        /// </summary>
        public const string Win32TrusteeSid = "SID";

        /// <summary>
        /// Win32_Ace properties; Trustee holds a Win32_Trustee object.
        /// </summary>
        public const string Win32AceAccessMask = "AccessMask";
        public const string Win32AceAceFlags = "AceFlags";
        public const string Win32AceAceType = "AceType";
        public const string Win32AceTrustee = "Trustee";

        /// <summary>
        /// Win32_SecurityDescriptor properties; DACL holds the Win32_Ace entries.
        /// </summary>
        public const string Win32SecurityDescriptorControlFlags = "ControlFlags";
        public const string Win32SecurityDescriptorDacl = "DACL";
    }
}
