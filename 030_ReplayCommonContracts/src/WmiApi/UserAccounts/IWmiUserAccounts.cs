using Replay.Common.Contracts.AD;
using System.Collections.Generic;

namespace Replay.Common.Contracts.WmiApi.UserAccounts
{
    /// <summary>
    /// A class that provides information on local User Accounts.
    /// </summary>
    public interface IWmiUserAccounts
    {
        /// <summary>
        /// Gets the name of the domain.
        /// </summary>
        /// <value>
        /// The name of the domain the User is apart of.
        /// </value>
        string DomainName { get; }

        /// <summary>
        /// Basic information on the domain.
        /// </summary>
        DomainInfo DomainInfo { get; }

        /// <summary>
        /// Determines whether or not the User is a local administrator
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="domain">The domain.</param>
        /// <returns>
        ///   <c>true</c> if the specified user is a local administrator; otherwise, <c>false</c>.
        /// </returns>
        bool IsUserAdmin( string userName, string domain );

        /// <summary>
        /// Determines whether or not the User is a local administrator
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="userPassword">The password of the user.</param>
        /// <param name="domain">The domain.</param>
        /// <returns>
        ///   <c>true</c> if the specified user is a local administrator; otherwise, <c>false</c>.
        /// </returns>
        bool IsUserAdmin( string userName, string userPassword, string domain );

        /// <summary>
        /// Enumerates the user accounts.
        /// </summary>
        /// <returns>
        /// A collection of UserAccounts
        /// </returns>
        IEnumerable<UserAccount> EnumUserAccounts();

        /// <summary>
        /// Enumerates the user account groups.
        /// </summary>
        /// <returns>
        /// A collection of user account groups
        /// </returns>
        IEnumerable<UserAccountGroup> EnumUserAccountGroups();

        /// <summary>
        /// Gets the groups the specified user is a part of.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="domain">The domain.</param>
        /// <returns>A collection of UserAccountGroups</returns>
        IEnumerable<UserAccountGroup> GetUserGroups( string userName, string domain );
    }
}
