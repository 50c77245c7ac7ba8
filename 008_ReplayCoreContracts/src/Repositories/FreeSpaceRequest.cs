using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// Defines the free space checking request.
    /// </summary>
    [DataContract(Name = "freeSpaceRequest", Namespace = "http://contracts.example/management/api/2010/05")]
    public class FreeSpaceRequest
    {
        /// <summary>
        /// Gets or sets the path on which to check the free space.
        /// </summary>
        [DataMember(Name = "path", Order = 1)]
        public string Path { get; set; }

        /// <summary>
        /// Gets or sets the user name for accessing the file share if
        /// <see cref="FreeSpaceRequest.Path"/> refers to a network file share
        /// This property is deprecated - use Credentials instead.
        /// </summary>
        [Obsolete("Use Credentials instead.")]
        [DataMember(Name = "username", Order = 2)]
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the password for accessing the file share if
        /// <see cref="FreeSpaceRequest.Path"/> refers to a network file share
        /// This property is deprecated - use Credentials instead.
        /// </summary>
        [Obsolete("Use Credentials instead.")]
        [DataMember(Name = "password", Order = 3)]
        public string Password { get; set; }

        /// <summary>
        /// Gets or sets the network credentials if the target is a network storage.
        /// </summary>
        [DataMember(Name = "credentials", Order = 4)]
        public BaseCredentials Credentials { get; set; }

        /// <summary>
        /// Handling of obsolete contracts.
        /// </summary>
        /// <param name="request">Input free space request to be translated if needed.</param>
        public static void HandleObsoleteCredentialsContracts(FreeSpaceRequest request)
        {
            // The legacy user name and password are promoted only when Credentials is missing or
            // lacks a user name or password, so complete new-style credentials always win.
            if (request.Credentials == null ||
                String.IsNullOrEmpty(request.Credentials.UserName) ||
                String.IsNullOrEmpty(request.Credentials.PasswordDecrypted))
            {
                // Both legacy fields must be non-empty; a half-filled legacy pair leaves the
                // request untouched.
                if (String.IsNullOrEmpty(request.UserName) == false &&
                    String.IsNullOrEmpty(request.Password) == false)
                {
                    // Any partially filled Credentials object is replaced wholesale, not merged.
                    request.Credentials = new BaseCredentials
                    {
                        UserName = request.UserName,
                        PasswordDecrypted = request.Password
                    };

                    // Clearing the legacy fields keeps the plain password from travelling further
                    // and makes a second call a no-op. A null request throws
                    // NullReferenceException.
                    request.UserName = String.Empty;
                    request.Password = String.Empty;
                }
            }
        }
    }
}
