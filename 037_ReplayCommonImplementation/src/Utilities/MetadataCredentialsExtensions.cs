/*
 * Builds credential objects from the default credentials held in a MetadataCredentials value,
 * either as one BaseCredentials or as one VirtualInstanceCredentials per SQL virtual instance.
 * Both methods accept null input and return an empty result instead of throwing.
 */
namespace Replay.Common.Implementation.Utilities
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    using Replay.Common.Contracts.Metadata;
    using Replay.Common.Contracts.Metadata.Sql;

    /// <summary>
    /// The MetadataCredentialsExtensions extension.
    /// </summary>
    public static class MetadataCredentialsExtensions
    {
        /// <summary>
        /// Converts input to Base Credentials.
        /// </summary>
        /// <param name="metadataCredentials">The metadata credentials.</param>
        /// <returns>The BaseCredential.</returns>
        public static BaseCredentials GetDefaultCredentials(this MetadataCredentials metadataCredentials)
        {
            // Created before the null check, so callers get an empty BaseCredentials, not null,
            // when metadataCredentials or its DefaultCredentials is null.
            var credentials = new BaseCredentials();
            if (metadataCredentials != null && metadataCredentials.DefaultCredentials != null)
            {
                // Only the user name and decrypted password are copied from the defaults.
                credentials.UserName = metadataCredentials.DefaultCredentials.UserName;
                credentials.PasswordDecrypted = metadataCredentials.DefaultCredentials.PasswordDecrypted;
            }

            return credentials;
        }

        /// <summary>
        /// Get SQL Virtual Instance Credentials.
        /// </summary>
        /// <param name="metadataCredentials">Metadata Credentials.</param>
        /// <param name="virtualInstances">Virtual instances list.</param>
        /// <returns>The list of Virtual Instance Credentials.</returns>
        public static IEnumerable<VirtualInstanceCredentials> GetVirtualSqlCredentials(this MetadataCredentials metadataCredentials, IEnumerable<SqlVirtualInstance> virtualInstances)
        {
            // Returned unchanged when any guard below fails, so the result is empty but never
            // null.
            var res = new Collection<VirtualInstanceCredentials>();
            if (metadataCredentials != null &&
                metadataCredentials.DefaultCredentials != null &&
                virtualInstances != null && virtualInstances.Any())
            {
                // Every instance gets the same default user name and password; only the instance
                // and virtual server names differ, so two instances yield two entries sharing one
                // account.
                foreach (SqlVirtualInstance item in virtualInstances)
                {
                    // UseWindowsAuthentication is set to true for every entry, whatever the source
                    // credentials hold.
                    res.Add(new VirtualInstanceCredentials
                    {
                        InstanceName = item.LocalInstanceName,
                        VirtualServerName = item.VirtualServerName,
                        UserName = metadataCredentials.DefaultCredentials.UserName,
                        PasswordDecrypted = metadataCredentials.DefaultCredentials.PasswordDecrypted,
                        UseWindowsAuthentication = true
                    });
                }
            }

            return res;
        }
    }
}
