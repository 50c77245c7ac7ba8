namespace Replay.Core.Contracts.CloudCommunication.Messages
{
    using global::Cloud.Common.Contracts.Common;

    /// <summary>
    /// This interface provides communication with cloud messages handler.
    /// </summary>
    public interface ICloudCommunicationMessagesHandler
    {
        /// <summary>
        /// Redirects messages to the registered handlers where each one makes a specific procedure according to the message content.
        /// </summary>
        /// <param name="cloudMessage">Cloud message.</param>
        void HandleMessage(CloudMessage cloudMessage);
    }
}
