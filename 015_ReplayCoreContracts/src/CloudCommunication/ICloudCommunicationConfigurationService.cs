namespace Replay.Core.Contracts.CloudCommunication
{
    using System;
    using Replay.ServiceHost.Contracts.Services;

    /// <summary>
    /// Contains methods for cloud comminication configuration changing.
    /// </summary>
    public interface ICloudCommunicationConfigurationService : IService, IDisposable
    {
        /// <summary>
        /// Gets or sets a value indicating whether cloud communication success.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if cloud communication success, otherwise, <see langword="false"/>.
        /// </value>
        bool IsCloudCommunicationEnabled { get; set; }

        /// <summary>
        /// Gets or sets timeout for sending background jobs.
        /// </summary>
        /// <value>
        /// Timeout for sending background jobs.
        /// </value>
        int BackgroundJobsSendTimeout { get; set; }

        /// <summary>
        /// Gets or sets timeout for sending events.
        /// </summary>
        /// <value>
        /// Timeout for sending events.
        /// </value>
        int EventsSendTimeout { get; set; }

        /// <summary>
        /// Gets or sets timeout for sending metadata.
        /// </summary>
        /// <value>
        /// Timeout for sending metadata.
        /// </value>
        int MetadataSendTimeout { get; set; }

        /// <summary>
        /// Gets or sets timeout for sending phone home.
        /// </summary>
        /// <value>
        /// Timeout for sending phone home.
        /// </value>
        int PhoneHomeSendTimeout { get; set; }

        /// <summary>
        /// Gets or sets cloud communication configuration.
        /// </summary>
        /// <value>
        /// Cloud communication configuration instance.
        /// </value>
        CloudCommunicationConfiguration CloudCommunicationConfiguration { get; set; }

        /// <summary>
        /// Occurs when new cloud communication configuration was set.
        /// </summary>
        event EventHandler<CloudCommunicationConfigurationEventArgs> ConfigurationChanged;
    }
}
