namespace Replay.Core.Contracts.CloudCommunication.Messages
{
    using System;
    using System.Collections.Generic;
    using global::Cloud.Common.Contracts.Common;

    /// <summary>
    /// This interface provides communication with each cloud message handler.
    /// </summary>
    public interface ICloudCommunicationMessageHandler
    {
        /// <summary>
        /// Gets supported message types.
        /// </summary>
        IEnumerable<Type> SupportedMessageTypes { get; }

        /// <summary>
        /// Redirects the message for specific handling by Core.
        /// </summary>
        /// <param name="cloudMessage">Cloud message.</param>
        void HandleMessage(CloudMessage cloudMessage);
    }
}
