/*
 * Manages Service Bus topics and subscriptions, building a new NamespaceManager from the
 * connection string in every method, so no state is shared between calls. Creation calls check
 * existence first and return early when the entity is already there, and a subscription can only
 * be created once its topic exists, which CreateTopicIfNotExistsAsync can ensure. Client methods
 * wrap the Microsoft.ServiceBus clients in the TopicClient and SubscriptionClient types. After
 * creating or deleting an entity, each method pauses 300 ms before returning.
 */
namespace Cloud.Common.Communication.ServiceBus
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using MSB = Microsoft.ServiceBus.Messaging;

    public class TopicSubscriptionClientFactory : ITopicSubscriptionClientFactory
    {
        #region Implementation of ITopicSubscriptionClientFactory

        public string GetSendConnectionString(string topicName, string connectionString)
        {
            var namespaceManager = Microsoft.ServiceBus.NamespaceManager.CreateFromConnectionString(connectionString);
            // The namespace manager derives a connection string restricted to sending to this
            // topic.
            return namespaceManager.GetTopicSendConnectionString(topicName);
        }

        public async Task<string> GetListenConnectionStringAsync(string topicName, string connectionString)
        {
            var namespaceManager = Microsoft.ServiceBus.NamespaceManager.CreateFromConnectionString(connectionString);
            return await namespaceManager.GetTopicListenConnectionStringAsync(topicName);
        }

        public async Task CreateTopicIfNotExistsAsync(string topicName, string connectionString)
        {
            var namespaceManager = Microsoft.ServiceBus.NamespaceManager.CreateFromConnectionString(connectionString);
            bool topicExists = await namespaceManager.TopicExistsAsync(topicName);
            if (topicExists)
            {
                return;
            }
            // Sets a 5 * 1024 = 5120 MB size limit, no partitioning, and a 10-minute default time
            // to live that applies to messages sent without their own.
            var description = new MSB.TopicDescription(topicName)
            {
                MaxSizeInMegabytes = 5 * 1024,
                EnablePartitioning = false,
                DefaultMessageTimeToLive = TimeSpan.FromMinutes(10),
                EnableFilteringMessagesBeforePublishing = true
            };
            await namespaceManager.CreateTopicAsync(description);

            // Reached only after a real creation; the early return for an existing topic skips
            // this 300 ms pause.
            await Task.Delay(TimeSpan.FromMilliseconds(300));
        }

        public ITopicClient CreateTopicClient(string topicName, string connectionString)
        {
            var client = MSB.TopicClient.CreateFromConnectionString(connectionString, topicName);
            return new TopicClient(client);
        }

        public async Task CreateSubscriptionIfNotExistsAsync(string topicName, string subscriptionName, string connectionString, string filterExpression = null)
        {
            var namespaceManager = Microsoft.ServiceBus.NamespaceManager.CreateFromConnectionString(connectionString);
            // A non-null expression becomes a SQL filter, so "Priority > 1" keeps only messages
            // whose Priority property exceeds 1. A null expression gives a TrueFilter that passes
            // everything. When the subscription already exists, the filter is built but never
            // applied, so an existing filter stays unchanged.
            MSB.Filter filter = filterExpression != null
                ? new MSB.SqlFilter(filterExpression)
                : new MSB.TrueFilter() as MSB.Filter;

            var subscriptionExists = await namespaceManager.SubscriptionExistsAsync(topicName, subscriptionName);
            if (subscriptionExists)
            {
                return;
            }
            // The 5-minute lock is how long a peek-locked message stays hidden before it has to be
            // renewed or settled. Expired messages and messages whose filter evaluation throws go
            // to the dead-letter queue instead of being dropped.
            var description = new MSB.SubscriptionDescription(topicName, subscriptionName)
            {
                DefaultMessageTimeToLive = TimeSpan.FromMinutes(10),
                LockDuration = TimeSpan.FromMinutes(5),
                EnableDeadLetteringOnMessageExpiration = true,
                EnableDeadLetteringOnFilterEvaluationExceptions = true
            };
            await namespaceManager.CreateSubscriptionAsync(description, filter);

            await Task.Delay(TimeSpan.FromMilliseconds(300));

        }

        public ISubscriptionClient CreateSubscriptionClient(string topicName, string subscriptionName, string connectionString)
        {
            var client = MSB.SubscriptionClient.CreateFromConnectionString(connectionString, topicName, subscriptionName);
            return new SubscriptionClient(client);
        }

        public ISubscriptionClient CreateDeadLetterClient(string topicName, string subscriptionName, string connectionString)
        {
            // FormatDeadLetterPath gives "orders/Subscriptions/audit/$DeadLetterQueue" for topic
            // "orders" and subscription "audit". Removing the "orders/Subscriptions/" prefix
            // leaves "audit/$DeadLetterQueue", which is passed where a subscription name is
            // expected so the client reads that subscription's dead-letter queue.
            string deadLetterPath = MSB.SubscriptionClient.FormatDeadLetterPath(topicName, subscriptionName);
            deadLetterPath = deadLetterPath.Remove(0, (topicName + @"/Subscriptions/").Length);
            var client = MSB.SubscriptionClient.CreateFromConnectionString(connectionString, topicName,
                deadLetterPath,
                MSB.ReceiveMode.PeekLock);
            return new SubscriptionClient(client);
        }

        public IEnumerable<string> GetAllTopics(string connectionString)
        {
            var namespaceManager = Microsoft.ServiceBus.NamespaceManager.CreateFromConnectionString(connectionString);
            var topics = namespaceManager.GetTopics();
            // Projects each topic description to its path, lazily over the list already fetched.
            return topics.Select(x => x.Path);
        }

        public IEnumerable<string> GetSubscriptions(string topicName, string connectionString)
        {
            var namespaceManager = Microsoft.ServiceBus.NamespaceManager.CreateFromConnectionString(connectionString);
            var subscriptions = namespaceManager.GetSubscriptions(topicName);
            // Returns the subscription names only, not full entity paths.
            return subscriptions.Select(x => x.Name);
        }

        public void DeleteTopic(string topicName, string connectionString)
        {
            var namespaceManager = Microsoft.ServiceBus.NamespaceManager.CreateFromConnectionString(connectionString);
            namespaceManager.DeleteTopic(topicName);

            // Blocks the calling thread for 300 ms after the deletion, unlike the asynchronous
            // pause used in the creation methods.
            System.Threading.Thread.Sleep(TimeSpan.FromMilliseconds(300));
        }

        public void DeleteSubscription(string topicName, string subscriptionName, string connectionString)
        {
            var namespaceManager = Microsoft.ServiceBus.NamespaceManager.CreateFromConnectionString(connectionString);
            namespaceManager.DeleteSubscription(topicName, subscriptionName);

            // The same blocking 300 ms pause that follows topic deletion.
            System.Threading.Thread.Sleep(TimeSpan.FromMilliseconds(300));
        }

        public bool TopicExists(string topicName, string connectionString)
        {
            var namespaceManager = Microsoft.ServiceBus.NamespaceManager.CreateFromConnectionString(connectionString);
            return namespaceManager.TopicExists(topicName);
        }

        public bool SubscriptionExists(string topicName, string subscriptionName, string connectionString)
        {
            var namespaceManager = Microsoft.ServiceBus.NamespaceManager.CreateFromConnectionString(connectionString);
            // A synchronous check, unlike the asynchronous check inside
            // CreateSubscriptionIfNotExistsAsync.
            return namespaceManager.SubscriptionExists(topicName, subscriptionName);
        }

        #endregion
    }
}
