namespace Replay.Common.Contracts.Virtualization.VddkApi
{
    using System.Runtime.Serialization;

    using NativeUserIdPasswordCredentials = Common.VddkApi.Contracts.NativeTypes.UserIdPasswordCredentials;

    /// <summary>
    /// The VDDK API user id password credentials.
    /// </summary>
    [DataContract(Name = "userIdPasswordCredentials", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class UserIdPasswordCredentials
    {
        #region Public properties

        /// <summary>
        /// Gets or sets the user name.
        /// </summary>
        [DataMember(Name = "userName")]
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        [DataMember(Name = "password")]
        public string Password { get; set; }

        /// <summary>
        /// Gets the native user id password credentials.
        /// </summary>
        public NativeUserIdPasswordCredentials NativeUserIdPasswordCredentials
        {
            get
            {
                // The password is copied as a plain string into the native structure. Null values
                // are passed through unchanged.
                return new NativeUserIdPasswordCredentials
                {
                    UserName = UserName,
                    Password = Password
                };
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public UserIdPasswordCredentials()
        {
        }

        /// <summary>
        /// Construct <see cref="UserIdPasswordCredentials"/> by vddk NativeTypes <see cref="NativeUserIdPasswordCredentials"/>.
        /// </summary>
        /// <param name="credentials">The native VDDK credentials.</param>
        public UserIdPasswordCredentials(NativeUserIdPasswordCredentials credentials)
        {
            // This is a straight copy with no validation. Empty or null user names and passwords
            // are kept as they are.
            UserName = credentials.UserName;
            Password = credentials.Password;
        }

        #endregion
    }
}
