/*
 * Contract for managing queues from a namespace connection string: deriving send and listen
 * connection strings, creating missing queues, building normal and dead-letter clients, and
 * deleting queues.
 */
namespace Cloud.Common.Communication.ServiceBus
{
    public interface IQueueClientFactory
    {
        string GetSendConnectionString(string queueName, string connectionString);

        string GetListenConnectionString(string queueName, string connectionString);

        /// <summary>
        /// The maximum delivery count defaults to 10 when the caller gives none.
        /// </summary>
        void CreateQueueIfNotExists(string queueName, string connectionString, int maxDeliveryCount = 10);

        IQueueClient CreateQueueClient(string queueName, string connectionString);

        IQueueClient CreateDeadLetterClient(string queueName, string connectionString);

        void DeleteQueue(string queueName, string connectionString);
    }
}
