/*
 * Contract for one received Service Bus message: its serialized content, properties and delivery
 * count, plus calls to abandon, complete or dead-letter it and to renew its lock.
 */
namespace Cloud.Common.Communication.ServiceBus
{
    using System;
    using System.Collections.Generic;

    public interface IMessage : IDisposable
    {
        string SerializedContent { get; }

        IDictionary<string, object> Properties { get; }

        int DeliveryCount { get; }

        void Abandon();

        void Abandon(IDictionary<string, object> propertiesToModify);

        void Complete();

        void DeadLetter();

        void DeadLetter(IDictionary<string, object> propertiesToModify);

        void RenewLock();
    }
}
