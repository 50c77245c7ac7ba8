/*
 * Creates, deletes and opens Service Bus queues from a namespace connection string. It also
 * derives per-queue send or listen connection strings through the namespace manager extensions.
 * Clients it creates use PeekLock, so each received message stays locked until it is completed,
 * abandoned or dead-lettered through its Message wrapper.
 */
using Microsoft.ServiceBus;
using System;
using Microsoft.ServiceBus.Messaging;
using System.Threading;

namespace Cloud.Common.Communication.ServiceBus
{
    public class QueueClientFactory : IQueueClientFactory
    {
        public string GetSendConnectionString(string queueName, string connectionString)
        {
            var namespaceManager = NamespaceManager.CreateFromConnectionString(connectionString);
            return namespaceManager.GetQueueSendConnectionString(queueName);
        }

        public string GetListenConnectionString(string queueName, string connectionString)
        {
            var namespaceManager = NamespaceManager.CreateFromConnectionString(connectionString);
            return namespaceManager.GetQueueListenConnectionString(queueName);
        }

        public void CreateQueueIfNotExists(string queueName, string connectionString, int maxDeliveryCount = 0)
        {
            var namespaceManager = NamespaceManager.CreateFromConnectionString(connectionString);
            // Returns without changes if the queue already exists, so the settings below apply
            // only to a new queue.
            if (namespaceManager.QueueExists(queueName))
                return;

            // New queues get a 5 GB size limit (5*1024 MB), a 10-minute default time-to-live, a
            // 5-minute lock and dead-lettering of expired messages.
            var queueDescription = new QueueDescription(queueName)
            {
                MaxSizeInMegabytes = 5*1024,
                EnablePartitioning = false,
                DefaultMessageTimeToLive = TimeSpan.FromMinutes(10),
                LockDuration = TimeSpan.FromMinutes(5),
                EnableDeadLetteringOnMessageExpiration = true
            };
            // Zero leaves the service's default delivery count.
            if (maxDeliveryCount != 0)
                queueDescription.MaxDeliveryCount = maxDeliveryCount;
            
            namespaceManager.CreateQueue(queueDescription);
            // Waits 300 ms after creating before returning; DeleteQueue does the same after
            // deleting.
            Thread.Sleep(TimeSpan.FromMilliseconds(300));
        }

        public IQueueClient CreateQueueClient(string queueName, string connectionString)
        {
            var queueClient = Microsoft.ServiceBus.Messaging.QueueClient.CreateFromConnectionString(connectionString, queueName, ReceiveMode.PeekLock);
            return new QueueClient(queueClient);
        }

        public IQueueClient CreateDeadLetterClient(string queueName, string connectionString)
        {
            // Opens the queue's dead-letter subqueue, whose path FormatDeadLetterPath derives from
            // the queue name.
            var dlqName = Microsoft.ServiceBus.Messaging.QueueClient.FormatDeadLetterPath(queueName);
            var queueClient = Microsoft.ServiceBus.Messaging.QueueClient.CreateFromConnectionString(connectionString, dlqName, ReceiveMode.PeekLock);
            return new QueueClient(queueClient);
        }

        public void DeleteQueue(string queueName, string connectionString)
        {
            var namespaceManager = NamespaceManager.CreateFromConnectionString(connectionString);
            namespaceManager.DeleteQueue(queueName);
            Thread.Sleep(TimeSpan.FromMilliseconds(300));
        }
    }
}
