namespace Replay.Core.Contracts.Licensing
{
    using System;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    /// <summary>
    /// The license states changed notification.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = Namespaces.Current, Name = "licenseStatesNotification")]
    public class LicenseStatesNotification
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the kind of license.
        /// </summary>
        [DataMember(Name = "kind")]
        public LicenseKind Kind { get; set; }

        /// <summary>
        /// Gets or sets the agent id that the license belongs to.
        /// </summary>
        [DataMember(Name = "agentId")]
        public string AgentId { get; set; }

        /// <summary>
        /// Gets or sets the message with which the notification is sent.
        /// </summary>
        [DataMember(Name = "message")]
        public string Message { get; set; }

        /// <summary>
        /// Gets or sets the notification type.
        /// </summary>
        [DataMember(Name = "type")]
        public LicenseNotificationType NotificationType { get; set; }

        /// <summary>
        /// Gets or sets the notification level.
        /// </summary>
        [DataMember(Name = "level")]
        public LicenseNotificationLevel Level { get; set; }

        #endregion
    }
}
