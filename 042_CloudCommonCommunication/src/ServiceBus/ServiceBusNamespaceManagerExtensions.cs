/*
 * Builds connection strings scoped to one queue or topic with send or listen rights. Each method
 * looks for an authorization rule with a fixed key name on the entity and, if found, reuses that
 * rule's primary key. Otherwise it generates a random key, adds a rule granting only Send or only
 * Listen, saves the entity and waits 300 ms. FormatConnectionString then combines the namespace
 * address, key name and key, so later calls for the same entity return the key the first call
 * created.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.ServiceBus;
using Microsoft.ServiceBus.Messaging;

namespace Cloud.Common.Communication.ServiceBus
{
    [SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
    internal static class ServiceBusNamespaceManagerExtensions
    {
        /// <summary>
        /// Resulting shape: Endpoint=&lt;namespace
        /// address&gt;;SharedAccessKeyName=SendSharedAccessKey;SharedAccessKey=&lt;key&gt;.
        /// </summary>
        private const string ConnectionStringTemplate = "Endpoint={0};SharedAccessKeyName={1};SharedAccessKey={2}";
        private const string SendKeyName = "SendSharedAccessKey";
        private const string ListenKeyName = "ListenSharedAccessKey";

        public static string GetQueueSendConnectionString(this NamespaceManager namespaceManager, string queueName)
        {
            var queueDescription = namespaceManager.GetQueue(queueName);
            // Matching is by key name only; the cast below expects a rule with this name to be a
            // SharedAccessAuthorizationRule.
            var rule = queueDescription.Authorization.FirstOrDefault(x => x.KeyName == SendKeyName);
            if (rule != null)
                return FormatConnectionString(namespaceManager, SendKeyName, ((SharedAccessAuthorizationRule) rule).PrimaryKey);

            var sasKey = SharedAccessAuthorizationRule.GenerateRandomKey();
            queueDescription.Authorization.Add(new SharedAccessAuthorizationRule(SendKeyName, sasKey, new[] {AccessRights.Send}));
            // The new rule reaches the service only through UpdateQueue; adding it to the local
            // description alone changes nothing remotely.
            namespaceManager.UpdateQueue(queueDescription);

            Thread.Sleep(TimeSpan.FromMilliseconds(300));

            return FormatConnectionString(namespaceManager, SendKeyName, sasKey);
        }

        public static string GetQueueListenConnectionString(this NamespaceManager namespaceManager, string queueName)
        {
            var queueDescription = namespaceManager.GetQueue(queueName);
            var rule = queueDescription.Authorization.FirstOrDefault(x => x.KeyName == ListenKeyName);
            if (rule != null)
                return FormatConnectionString(namespaceManager, ListenKeyName, ((SharedAccessAuthorizationRule) rule).PrimaryKey);

            var sasKey = SharedAccessAuthorizationRule.GenerateRandomKey();
            queueDescription.Authorization.Add(new SharedAccessAuthorizationRule(ListenKeyName, sasKey, new[] { AccessRights.Listen}));
            namespaceManager.UpdateQueue(queueDescription);

            Thread.Sleep(TimeSpan.FromMilliseconds(300));

            return FormatConnectionString(namespaceManager, ListenKeyName, sasKey);
        }

        /// <summary>
        /// Topic counterpart of the queue send case; it saves through UpdateTopic instead.
        /// </summary>
        public static string GetTopicSendConnectionString(this NamespaceManager namespaceManager, string topicName)
        {
            var topicDescription = namespaceManager.GetTopic(topicName);
            var rule = topicDescription.Authorization.FirstOrDefault(x => x.KeyName == SendKeyName);
            if (rule != null)
                return FormatConnectionString(namespaceManager, SendKeyName, ((SharedAccessAuthorizationRule)rule).PrimaryKey);

            var sasKey = SharedAccessAuthorizationRule.GenerateRandomKey();
            topicDescription.Authorization.Add(new SharedAccessAuthorizationRule(SendKeyName, sasKey, new[] { AccessRights.Send }));
            namespaceManager.UpdateTopic(topicDescription);

            Thread.Sleep(TimeSpan.FromMilliseconds(300));

            return FormatConnectionString(namespaceManager, SendKeyName, sasKey);
        }

        /// <summary>
        /// Same get-or-create steps as the synchronous methods, but the lookup, update and 300 ms
        /// pause are awaited, so no thread is blocked.
        /// </summary>
        public static async Task<string> GetTopicListenConnectionStringAsync(this NamespaceManager namespaceManager, string topicName)
        {
            var topicDescription = await namespaceManager.GetTopicAsync(topicName);
            var rule = topicDescription.Authorization.FirstOrDefault(x => x.KeyName == ListenKeyName);
            if (rule != null)
                return FormatConnectionString(namespaceManager, ListenKeyName, ((SharedAccessAuthorizationRule)rule).PrimaryKey);

            var sasKey = SharedAccessAuthorizationRule.GenerateRandomKey();
            topicDescription.Authorization.Add(new SharedAccessAuthorizationRule(ListenKeyName, sasKey, new[] { AccessRights.Listen }));
            await namespaceManager.UpdateTopicAsync(topicDescription);

            await Task.Delay(TimeSpan.FromMilliseconds(300));

            return FormatConnectionString(namespaceManager, ListenKeyName, sasKey);
        }

        private static string FormatConnectionString(NamespaceManager namespaceManager, string keyName, string sasKey)
        {
            // InvariantCulture keeps the formatting independent of the current thread's culture.
            return string.Format(CultureInfo.InvariantCulture, ConnectionStringTemplate, namespaceManager.Address, keyName, sasKey);
        }
    }
}
