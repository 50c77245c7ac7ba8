namespace Replay.Common.Contracts.Virtualization.VddkApi
{
    using System.Runtime.Serialization;

    using Replay.Common.VddkApi.Contracts.NativeTypes;
    using NativeConnectParameters = Replay.Common.VddkApi.Contracts.NativeTypes.ConnectParameters;

    /// <summary>
    /// The extended connect parameters.
    /// </summary>
    [DataContract(Name = "connectParameters", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class ConnectParameters
    {
        #region Private constants

        /// <summary>
        /// The API version is fixed and is not a data member, so it never crosses the wire. The
        /// native structure gets it again on every conversion.
        /// </summary>
        private const string VimApiVer = "vim.version.version11";

        #endregion

        #region Public properties

        /// <summary>
        /// Gets or sets the virtual machine specification.
        /// </summary>
        [DataMember(Name = "vmxSpec")]
        public string VmxSpec { get; set; }

        /// <summary>
        /// Gets or sets the server name.
        /// </summary>
        [DataMember(Name = "serverName")]
        public string ServerName { get; set; }

        /// <summary>
        /// Gets or sets the thumbprint.
        /// </summary>
        [DataMember(Name = "thumbprint")]
        public string Thumbprint { get; set; }

        /// <summary>
        /// Gets or sets the private use value.
        /// </summary>
        [DataMember(Name = "privateUse")]
        public int PrivateUse { get; set; }

        /// <summary>
        /// Gets or sets the credential type.
        /// </summary>
        [DataMember(Name = "credentialType")]
        public CredentialType CredentialType { get; set; }

        /// <summary>
        /// Gets or sets the credentials.
        /// </summary>
        [DataMember(Name = "credentials")]
        public VddkCredentials Credentials { get; set; }

        /// <summary>
        /// Gets or sets the port.
        /// </summary>
        [DataMember(Name = "port")]
        public uint Port { get; set; }

        /// <summary>
        /// Gets the connect parameters.
        /// </summary>
        public NativeConnectParameters NativeConnectParameters
        {
            get
            {
                // Each read builds a new native structure. Credentials must be non-null here,
                // otherwise this getter throws NullReferenceException.
                return new NativeConnectParameters
                {
                    VmxSpec = VmxSpec,
                    Credentials = Credentials.NativeCredentials,
                    CredentialType = CredentialType,
                    Port = Port,
                    PrivateUse = PrivateUse,
                    ServerName = ServerName,
                    ThumbPrint = Thumbprint,
                    VimApiVer = VimApiVer
                };
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ConnectParameters()
        {
        }

        /// <summary>
        /// Construct <see cref="VddkApi.ConnectParameters"/> by vddk NativeTypes <see cref="NativeConnectParameters"/>.
        /// </summary>
        /// <param name="connectParameters">The connect parameters.</param>
        public ConnectParameters(NativeConnectParameters connectParameters)
        {
            VmxSpec = connectParameters.VmxSpec;
            ServerName = connectParameters.ServerName;
            Thumbprint = connectParameters.ThumbPrint;
            PrivateUse = connectParameters.PrivateUse;
            CredentialType = connectParameters.CredentialType;
            // An out-of-range value from the native side is replaced with Unknown, so the data
            // contract serializer never has to write an undefined enum member.
            if (!System.Enum.IsDefined(typeof(Replay.Common.VddkApi.Contracts.NativeTypes.CredentialType), CredentialType))
            {
                CredentialType = Replay.Common.VddkApi.Contracts.NativeTypes.CredentialType.Unknown;
            }
            // Credentials are copied into a new wrapper, so the native credentials are not kept by
            // this object.
            Credentials = new VddkCredentials(connectParameters.Credentials);
            Port = connectParameters.Port;
        }

        #endregion
    }
}
