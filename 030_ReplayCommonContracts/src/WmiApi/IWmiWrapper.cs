using System.Collections.Generic;
using System.Management;
using Replay.Common.Contracts.AD;
using Replay.Common.Contracts.WmiApi.Environment;
using Replay.Common.Contracts.WmiApi.Services;
using Replay.Common.Contracts.WmiApi.Share;

namespace Replay.Common.Contracts.WmiApi
{
    /// <summary>
    /// Provides high-level API for WMI connection establishment and access to OS services
    /// </summary>
    public interface IWmiWrapper : IWmiEnvironment, IWmiShare, IWmiServices
    {
        /// <summary>
        /// WMI host
        /// </summary>
        string HostName { get; }

        /// <summary>
        /// User name for administrative commands. Use DOMAIN\UserName if needed
        /// </summary>
        string UserName { get; }

        /// <summary>
        /// Password for admin user account.
        /// </summary>
        string Password { get; }

        /// <summary>
        /// Domain information of higher privilege user.
        /// </summary>
        DomainInfo DomainInfo { get; }

        /// <summary>
        /// Allows to ensure that WMI connection can be established with the system
        /// </summary>
        /// <returns><c>True</c> if WMI connection can be established, otherwise <c>false</c>.</returns>
        bool ValidateConnect();

        /// <summary>
        /// Executes WMI query, use this method if all affected objects should be processed, otherwise use single object
        /// query functions, which are faster
        /// </summary>
        /// <param name="query">WMI query</param>
        IEnumerable<ManagementObject> ExecuteQuery(string query);

        /// <summary>
        /// Returns number of objects from query
        /// </summary>
        /// <remarks>Use this only when you only need the count and nothing else. This function doesn't return objects,
        /// so is much faster</remarks>
        int CountObjects(string query, bool logException = true);

        /// <summary>
        /// Returns whether the query returns any object
        /// </summary>
        /// <remarks>Use this only when you only need the count and nothing else. This function doesn't return objects,
        /// so is much faster</remarks>
        bool IsAnyObject(string query, bool logException = true);

        /// <summary>
        /// Validates if <paramref name="userName" /> has administrative rights on remote machine/atomically local or
        /// remote. Rights are determined by <see cref="DomainInfo.DomainAdminUserNames" />
        /// Note: If LocalAccountTokenFilterPolicy Registry value is not enabled, the <see cref="UserName" />
        /// must have domain administrative rights in order to validate if user is administrator.
        /// Requires <see cref="DomainInfo.DomainAdminUserNames" /> to be populated.
        /// Sets the <see cref="UserName" />, <see cref="Password" /> </summary>
        /// <param name="userName">Adminstrative username</param>
        /// <param name="password">Administrative password</param>
        /// <param name="domain">Optional. Domain in NetBIOS name format. If null, local account rights will be checked.
        /// Use empty string for workgroup (non-domain) account checking</param>
        /// <returns><c>True</c> if user has administrative rights on remote machine, otherwise <c>false</c>.</returns>
        bool IsUserAdmin(string userName, string password, string domain);
    }
}
