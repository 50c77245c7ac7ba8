/*
 * Receives messages from a Service Bus topic subscription, either by polling until one arrives or
 * by a single immediate attempt. Each message is wrapped in Message for settlement, and Dispose
 * closes the underlying client.
 */
using System;
using System.Threading;
using Microsoft.ServiceBus.Messaging;

namespace Cloud.Common.Communication.ServiceBus
{
    internal class SubscriptionClient : ISubscriptionClient
    {
        private readonly Microsoft.ServiceBus.Messaging.SubscriptionClient _subscriptionClient;
        private static readonly TimeSpan TimeoutStep = TimeSpan.FromMilliseconds(500);
        private static readonly TimeSpan TimeoutMax = TimeSpan.FromSeconds(20);

        public SubscriptionClient(Microsoft.ServiceBus.Messaging.SubscriptionClient subscriptionClient)
        {
            _subscriptionClient = subscriptionClient;
        }

        /// <summary>
        /// Same loop as QueueClient.Receive: it polls with a zero timeout and, between empty polls,
        /// waits retryTimeout each time or, when it is null, 0.5, 1, 2, 4, 8, 16 and then 32 s.
        /// Cancellation cuts the wait short and throws at the next pass.
        /// </summary>
        public IMessage Receive(CancellationToken cancellationToken, TimeSpan? retryTimeout = default(TimeSpan?))
        {
            if (retryTimeout <= TimeSpan.Zero)
                throw new ArgumentException(Localization.TimeoutMustBeGreaterThanZero, "retryTimeout");

            TimeSpan timeout = TimeSpan.Zero;

            BrokeredMessage brokeredMessage;
            while (true)
            {
                cancellationToken.ThrowIfCancellationRequested();

                brokeredMessage = _subscriptionClient.Receive(TimeSpan.Zero);
                if (brokeredMessage != null)
                    break;

                if (timeout == TimeSpan.Zero)
                    timeout = retryTimeout ?? TimeoutStep;
                else
                if (retryTimeout != null)
                    timeout = retryTimeout.Value;
                else
                if (timeout < TimeoutMax)
                    timeout = timeout.Add(timeout);
                cancellationToken.WaitHandle.WaitOne(timeout);
            }

            return new Message(brokeredMessage);
        }

        public bool TryReceive(out IMessage message)
        {
            message = null;

            // One non-blocking poll; false means the subscription had nothing available at that
            // moment.
            var brokeredMessage = _subscriptionClient.Receive(TimeSpan.Zero);
            if (brokeredMessage == null)
                return false;

            message = new Message(brokeredMessage);
            return true;
        }


        public void Dispose()
        {
            _subscriptionClient.Close();
        }
    }
}
