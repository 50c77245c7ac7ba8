/*
 * Contract for publishing one serialized message to a topic with optional properties and time to
 * live.
 */
namespace Cloud.Common.Communication.ServiceBus
{
    using System;
    using System.Collections.Generic;

    public interface ITopicClient
    {
        void Send(string serializedMessage, IDictionary<string, object> properties = null,
            TimeSpan timeToLive = new TimeSpan());
    }
}
