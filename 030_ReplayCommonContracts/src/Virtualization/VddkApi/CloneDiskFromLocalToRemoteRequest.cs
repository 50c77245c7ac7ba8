namespace Replay.Common.Contracts.Virtualization.VddkApi
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The request to clone a disk from a local source to a remote target.
    /// </summary>
    [Serializable]
    [DataContract(Name = "cloneDiskFromLocalToRemoteRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public sealed class CloneDiskFromLocalToRemoteRequest
    {
        #region Public properties

        /// <summary>
        /// Gets or sets the remote target file path.
        /// </summary>
        [DataMember(Name = "remoteTargetFilePath")]
        public string RemoteTargetFilePath { get; set; }

        /// <summary>
        /// Gets or sets the local source file path.
        /// </summary>
        [DataMember(Name = "localSourceFilePath")]
        public string LocalSourceFilePath { get; set; }

        /// <summary>
        /// Gets or sets the remote target connect parameters.
        /// </summary>
        [DataMember(Name = "remoteTargetConnectParameters")]
        public ConnectParameters RemoteTargetConnectParameters { get; set; }

        /// <summary>
        /// Gets or sets the remote target create parameters.
        /// </summary>
        [DataMember(Name = "remoteTargetCreateParameters")]
        public CreateParameters RemoteTargetCreateParameters { get; set; }

        /// <summary>
        /// Gets or sets the preferred transport mode.
        /// </summary>
        [DataMember(Name = "preferredTransportMode")]
        public string PreferredTransportMode { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CloneDiskFromLocalToRemoteRequest"/> class.
        /// </summary>
        public CloneDiskFromLocalToRemoteRequest()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CloneDiskFromLocalToRemoteRequest"/> class.
        /// </summary>
        /// <param name="remoteTargetPath">The remote target path.</param>
        /// <param name="localSourcePath">The local source path.</param>
        /// <param name="connectParameters">The connect parameters.</param>
        /// <param name="createParameters">The create parameters.</param>
        /// <param name="transport">The preferable transport.</param>
        public CloneDiskFromLocalToRemoteRequest(
            string remoteTargetPath,
            string localSourcePath,
            Replay.Common.VddkApi.Contracts.NativeTypes.ConnectParameters connectParameters,
            Replay.Common.VddkApi.Contracts.NativeTypes.CreateParameters createParameters,
            string transport)
        {
            // The remote target always gets a connection handle of 0 here. Any real handle has to
            // be set on RemoteTargetCreateParameters after construction.
            RemoteTargetFilePath = remoteTargetPath;
            LocalSourceFilePath = localSourcePath;
            // Both native structures are copied into serializable wrappers so the request can
            // cross the WCF boundary. Later changes to the native values do not reach this
            // request.
            RemoteTargetConnectParameters = new Common.Contracts.Virtualization.VddkApi.ConnectParameters(connectParameters);
            RemoteTargetCreateParameters = new Contracts.Virtualization.VddkApi.CreateParameters(createParameters, 0L);
            // A null or blank transport counts as undefined for
            // EsxTransport.IsUndefinedTransportMode.
            PreferredTransportMode = transport;
        }

        #endregion
    }
}
