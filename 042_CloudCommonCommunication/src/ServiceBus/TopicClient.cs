/*
 * Wraps a Microsoft.ServiceBus TopicClient. Send builds a BrokeredMessage from the serialized
 * text, copies in the caller's properties, sets a time to live only when one is given, sends it,
 * and disposes the message once the send returns.
 */
namespace Cloud.Common.Communication.ServiceBus
{
    using System.Collections.Generic;
    using MSB = Microsoft.ServiceBus.Messaging;

    class TopicClient : ITopicClient
    {
        private readonly MSB.TopicClient _topicClient;
        public TopicClient(MSB.TopicClient topicClient)
        {
            this._topicClient = topicClient;
        }

        public void Send(string serializedMessage, IDictionary<string, object> properties = null, System.TimeSpan timeToLive = new System.TimeSpan())
        {
            using (var message = new MSB.BrokeredMessage(serializedMessage))
            {
                if (properties != null)
                {
                    foreach (var property in properties)
                    {
                        message.Properties.Add(property.Key, property.Value);
                    }
                }
                // A zero TimeSpan, the parameter default, leaves TimeToLive unset, so the topic's
                // default applies (10 minutes for topics created by
                // TopicSubscriptionClientFactory).
                if (timeToLive != new System.TimeSpan())
                {
                    message.TimeToLive = timeToLive;
                }
                this._topicClient.Send(message);
            }
        }
    }
}
