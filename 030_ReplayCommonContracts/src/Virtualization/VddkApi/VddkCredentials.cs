namespace Replay.Common.Contracts.Virtualization.VddkApi
{
    using System.Runtime.Serialization;

    using NativeCredentials = Replay.Common.VddkApi.Contracts.NativeTypes.Credentials;

    /// <summary>
    /// The VDDK API credentials.
    /// </summary>
    [DataContract(Name = "vddkCredentials", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class VddkCredentials
    {
        #region Public properties

        /// <summary>
        /// Gets or sets the user id.
        /// </summary>
        [DataMember(Name = "userId")]
        public UserIdPasswordCredentials UserId { get; set; }

        /// <summary>
        /// Gets or sets the padding for structure.
        /// </summary>
        [DataMember(Name = "padding")]
        public int Padding { get; set; }

        /// <summary>
        /// Gets the native credentials.
        /// </summary>
        public NativeCredentials NativeCredentials
        {
            get
            {
                // Padding travels as an int and is widened back to an IntPtr. Values above int
                // range do not round-trip, because the constructor casts the IntPtr down to int.
                // UserId must be non-null, otherwise this getter throws.
                return new NativeCredentials
                {
                    Padding = new System.IntPtr(Padding),
                    UID = UserId.NativeUserIdPasswordCredentials
                };
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public VddkCredentials()
        {
        }

        /// <summary>
        /// Construct <see cref="VddkCredentials"/> by vddk NativeTypes <see cref="NativeCredentials"/>.
        /// </summary>
        /// <param name="credentials">The native VDDK credentials.</param>
        public VddkCredentials(NativeCredentials credentials)
        {
            UserId = new UserIdPasswordCredentials(credentials.UID);
            // On a 64-bit process this explicit cast throws OverflowException if the pointer value
            // is outside int range.
            Padding = (int)credentials.Padding;
        }

        #endregion
    }
}
