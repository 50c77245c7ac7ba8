using System.Collections.Generic;

namespace Replay.Common.Contracts.WmiApi.Share
{
    /// <summary>
    /// Provide access to wmi share data.
    /// </summary>
    public interface IWmiShare
    {
        /// <summary>
        /// Allows an authenticated remote user to call the Create method of Win32_Share to create an SMB share.
        /// </summary>
        /// <param name="localPath">The path, on the local machine, to the resource being shared. This parameter is required.</param>
        /// <param name="shareName">The share name for the new share. This parameter is required.</param>
        /// <param name="shareDescription">The description of the share.</param>
        /// <param name="shareAllowedGroup">Search should be executed with this group of users.</param>
        void CreateShare(string localPath, string shareName, string shareDescription, string shareAllowedGroup = null);

        /// <summary>
        /// Queries for list of shared folders.
        /// </summary>
        /// <returns>List of shared folders.</returns>
        IEnumerable<ShareFolder> EnumShares();

        /// <summary>
        /// Deletes the share by its name.
        /// </summary>
        /// <param name="shareName">Name of the share.</param>
        void DeleteShare(string shareName);

        /// <summary>
        /// Queries for list of shared folders connections to local machine.
        /// </summary>
        /// <returns>An enum with share connections.</returns>
        IEnumerable<ShareConnection> EnumSharesConnections();

        /// <summary>
        /// Terminates network sessions associated with specified share name.
        /// </summary>
        /// <param name="shareName">A share name.</param>
        void TerminateSessions(string shareName);
    }
}
