/*
 * Contract for a queue client that sends one message or a batch with optional properties, time to
 * live and scheduled enqueue time, and receives messages with cancellation and an optional retry
 * timeout.
 */
namespace Cloud.Common.Communication.ServiceBus
{
    using System;
    using System.Collections.Generic;
    using System.Threading;

    public interface IQueueClient : IDisposable
    {
        void Send(string serializedMessage, IDictionary<string, object> properties = null,
            TimeSpan timeToLive = new TimeSpan(), DateTime scheduledEnqueueTimeUtc = new DateTime());

        IMessage Receive(CancellationToken cancellationToken, TimeSpan? retryTimeout = null);

        void SendBatch(IEnumerable<string> serializedMessages, IDictionary<string, object> properties = null,
            TimeSpan timeToLive = new TimeSpan(), DateTime scheduledEnqueueTimeUtc = new DateTime());
    }
}
