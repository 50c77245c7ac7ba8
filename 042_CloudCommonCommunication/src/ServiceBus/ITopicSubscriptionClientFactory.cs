/*
 * Contract for managing topics and subscriptions from a namespace connection string. It derives
 * send and listen connection strings, creates topics and subscriptions only when they are missing,
 * builds topic, subscription and dead-letter clients, lists, deletes and checks entities. The
 * listen connection string and both creation calls are asynchronous, while every other member is
 * synchronous.
 */
namespace Cloud.Common.Communication.ServiceBus
{
    using System.Collections.Generic;
    using System.Threading.Tasks;

    public interface ITopicSubscriptionClientFactory
    {
        string GetSendConnectionString(string topicName, string connectionString);

        Task<string> GetListenConnectionStringAsync(string topicName, string connectionString);

        Task CreateTopicIfNotExistsAsync(string topicName, string connectionString);

        ITopicClient CreateTopicClient(string topicName, string connectionString);

        /// <summary>
        /// In TopicSubscriptionClientFactory a null filter expression gives a subscription that
        /// accepts every message.
        /// </summary>
        Task CreateSubscriptionIfNotExistsAsync(string topicName, string subscriptionName, string connectionString,
            string filterExpression = null);

        ISubscriptionClient CreateSubscriptionClient(string topicName, string subscriptionName, string connectionString);

        ISubscriptionClient CreateDeadLetterClient(string topicName, string subscriptionName, string connectionString);

        IEnumerable<string> GetAllTopics(string connectionString);

        IEnumerable<string> GetSubscriptions(string topicName, string connectionString);

        void DeleteTopic(string topicName, string connectionString);

        void DeleteSubscription(string topicName, string subscriptionName, string connectionString);

        bool TopicExists(string topicName, string connectionString);

        bool SubscriptionExists(string topicName, string subscriptionName, string connectionString);
    }
}
