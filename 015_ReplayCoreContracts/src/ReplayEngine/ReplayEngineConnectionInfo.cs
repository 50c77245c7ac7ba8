namespace Replay.Core.Contracts.ReplayEngine
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using Replay.Common.Contracts.VirtualDiskDriver;
    using Replay.Core.Contracts.Resources;

    /// <summary>
    /// Represents replay engine connection info
    /// </summary>
    [DataContract(Name = "connection", Namespace = ManagementServiceSettings.ManagementServices)]
    public class ReplayEngineConnectionInfo
    {
        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        /// <value>
        /// The ID.
        /// </value>
        [Display(Name = @"ID", ResourceType = typeof(CoreContractsLocalization))]
        [DataMember(Name = "id")]
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the local endpoint.
        /// </summary>
        /// <value>
        /// The local endpoint.
        /// </value>
        [Display(Name = @"LocalEndPoint", ResourceType = typeof(CoreContractsLocalization))]
        [DataMember(Name = "localEndpoint")]
        public string LocalEndpoint { get; set; }

        /// <summary>
        /// Gets or sets the remote endpoint.
        /// </summary>
        /// <value>
        /// The remote endpoint.
        /// </value>
        [Display(Name = @"RemoteEndPoint", ResourceType = typeof(CoreContractsLocalization))]
        [DataMember(Name = "remoteEndpoint")]
        public string RemoteEndpoint { get; set; }

        /// <summary>
        /// Gets or sets the identifier of the agent which owns mounted image.
        /// </summary>
        [Display(Name = @"MountedImageAgentID", ResourceType = typeof(CoreContractsLocalization))]
        [DataMember(Name = "mountedImageAgentId")]
        public Guid MountedImageAgentId { get; set; }

        /// <summary>
        /// Gets or sets the mounted image.
        /// </summary>
        /// <value>
        /// The mounted image.
        /// </value>
        [Display(Name = @"MountedImageID", ResourceType = typeof(CoreContractsLocalization))]
        [DataMember(Name = "mountedImageId")]
        public string MountedImageId { get; set; }

        /// <summary>
        /// Gets or sets the display name of the mounted image.
        /// </summary>
        [Display(Name = @"MountedImageDisplayName", ResourceType = typeof(CoreContractsLocalization))]
        [DataMember(Name = "mountedImageDisplayname")]
        public string MountedImageDisplayName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is writable mount.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is writable mount; otherwise, <c>false</c>.
        /// </value>
        [Display(Name = @"IsWritableMount", ResourceType = typeof(CoreContractsLocalization))]
        [DataMember(Name = "isWritableMount")]
        public bool IsWritableMount { get; set; }

        /// <summary>
        /// Gets or sets the mount flags.
        /// </summary>
        /// <value>
        /// The mount flags.
        /// </value>
        [Display(Name = @"MountFlags", ResourceType = typeof(CoreContractsLocalization))]
        [DataMember(Name = "mountFlags")]
        public MountFlags MountFlags { get; set; }

        /// <summary>
        /// Gets or sets the authenticated user.
        /// </summary>
        /// <value>
        /// The authenticated user.
        /// </value>
        [Display(Name = @"AuthenticatedUser", ResourceType = typeof(CoreContractsLocalization))]
        [DataMember(Name = "authenticatedUser")]
        public string AuthenticatedUser { get; set; }

        /// <summary>
        /// Gets or sets the bytes read.
        /// </summary>
        /// <value>
        /// The bytes read.
        /// </value>
        [Display(Name = @"BytesRead", ResourceType = typeof(CoreContractsLocalization))]
        [DataMember(Name = "bytesRead")]
        public ulong BytesRead { get; set; }

        /// <summary>
        /// Gets or sets the bytes written.
        /// </summary>
        /// <value>
        /// The bytes written.
        /// </value>
        [Display(Name = @"BytesWritten", ResourceType = typeof(CoreContractsLocalization))]
        [DataMember(Name = "bytesWritten")]
        public ulong BytesWritten { get; set; }
    }
}
