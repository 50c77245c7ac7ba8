/*
 * Sends text messages to a Service Bus queue, singly or in size-limited batches, and receives them
 * by polling with a wait between empty polls. Send and BuildMessage apply the same optional
 * properties, time-to-live and scheduled enqueue time. SendBatch groups the built messages and
 * passes each group to SendBatchAndDisposeMessages. Receive wraps the result in Message, and the
 * caller settles it through that wrapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Microsoft.ServiceBus.Messaging;

namespace Cloud.Common.Communication.ServiceBus
{
    internal class QueueClient : IQueueClient
    {
        private readonly Microsoft.ServiceBus.Messaging.QueueClient _queueClient;
        /// <summary>
        /// Upper bound in bytes, compared against the running sum of BrokeredMessage.Size within
        /// one batch.
        /// </summary>
        private const long MaxServiceBusMessage = 128000;
        private static readonly TimeSpan TimeoutStep = TimeSpan.FromMilliseconds(500);
        private static readonly TimeSpan TimeoutMax = TimeSpan.FromSeconds(20);

        public QueueClient(Microsoft.ServiceBus.Messaging.QueueClient queueClient)
        {
            _queueClient = queueClient;
        }

        public void Send(string serializedMessage, IDictionary<string, object> properties = null, TimeSpan timeToLive = default(TimeSpan), DateTime scheduledEnqueueTimeUtc = default(DateTime))
        {
            using (var brokeredMessage = new BrokeredMessage(serializedMessage))
            {
                if (properties != null)
                {
                    foreach (var kv in properties)
                        brokeredMessage.Properties.Add(kv.Key, kv.Value);
                }
                // Default values mean "not set": a zero time-to-live or DateTime.MinValue leaves
                // the broker's setting in place.
                if (timeToLive != default(TimeSpan))
                    brokeredMessage.TimeToLive = timeToLive;

                if (scheduledEnqueueTimeUtc != default(DateTime))
                    brokeredMessage.ScheduledEnqueueTimeUtc = scheduledEnqueueTimeUtc;

                _queueClient.Send(brokeredMessage);
            }
        }

        public void SendBatch(IEnumerable<string> serializedMessages, IDictionary<string, object> properties = null, TimeSpan timeToLive = default(TimeSpan), DateTime scheduledEnqueueTimeUtc = default(DateTime))
        {
            // Null or empty input sends nothing.
            if (serializedMessages == null || !serializedMessages.Any())
                return;

            long size = 0;
            var brokeredMessages = new List<BrokeredMessage>();
            foreach (var serializedMessage in serializedMessages)
            {
                var message = BuildMessage(serializedMessage, properties, timeToLive, scheduledEnqueueTimeUtc);
                long messageSize = message.Size;
                // Messages are packed greedily in arrival order. For example, sizes 60000, 50000
                // and 30000 give running totals of 60000 and then 110000, which fit; adding the
                // third gives 140000, which exceeds 128000. The first two are therefore sent and a
                // new batch starts with the 30000 message. A single message above the limit still
                // goes out, alone in its own batch.
                if (size + messageSize <= MaxServiceBusMessage)
                {
                    brokeredMessages.Add(message);
                    size += messageSize;
                }
                else
                {
                    SendBatchAndDisposeMessages(brokeredMessages);
                    brokeredMessages = new List<BrokeredMessage> { message };
                    size = messageSize;
                }
            }

            // Sends the last, partly filled batch.
            SendBatchAndDisposeMessages(brokeredMessages);
        }

        public IMessage Receive(CancellationToken cancellationToken, TimeSpan? retryTimeout = default(TimeSpan?))
        {
            // A null retryTimeout passes this check because the lifted comparison is false, and it
            // selects the doubling backoff.
            if (retryTimeout <= TimeSpan.Zero)
                throw new ArgumentException(Localization.TimeoutMustBeGreaterThanZero, "retryTimeout");

            TimeSpan timeout = TimeSpan.Zero;

            BrokeredMessage brokeredMessage;
            while (true)
            {
                cancellationToken.ThrowIfCancellationRequested();

                // A zero timeout makes each poll return at once, with null when the queue is
                // empty; the waiting happens below instead.
                brokeredMessage = _queueClient.Receive(TimeSpan.Zero);
                if (brokeredMessage != null)
                    break;

                // With no retryTimeout the wait starts at 500 ms and doubles while it is below 20
                // s: 0.5, 1, 2, 4, 8, 16, then 32 s for every later empty poll. With a
                // retryTimeout every wait equals it.
                if (timeout == TimeSpan.Zero)
                    timeout = retryTimeout ?? TimeoutStep;
                else
                if (retryTimeout != null)
                    timeout = retryTimeout.Value;
                else
                if (timeout < TimeoutMax)
                    timeout = timeout.Add(timeout);
                // Returns early when cancellation is signaled, so the check at the top of the loop
                // then throws OperationCanceledException.
                cancellationToken.WaitHandle.WaitOne(timeout);
            }

            return new Message(brokeredMessage);
        }

        public void Dispose()
        {
            _queueClient.Close();
        }

        private static BrokeredMessage BuildMessage(string m, IDictionary<string, object> properties, TimeSpan timeToLive, DateTime scheduledEnqueueTimeUtc)
        {
            var message = new BrokeredMessage(m);
            if (properties != null)
            {
                foreach (var kv in properties)
                    message.Properties.Add(kv.Key, kv.Value);
            }
            if (timeToLive != default(TimeSpan))
                message.TimeToLive = timeToLive;

            if (scheduledEnqueueTimeUtc != default(DateTime))
                message.ScheduledEnqueueTimeUtc = scheduledEnqueueTimeUtc;

            return message;
        }

        private void SendBatchAndDisposeMessages(List<BrokeredMessage> messages)
        {
            try
            {
                _queueClient.SendBatch(messages);
            }
            finally
            {
                foreach (var m in messages)
                    m.Dispose();
            }
        }
    }

}
