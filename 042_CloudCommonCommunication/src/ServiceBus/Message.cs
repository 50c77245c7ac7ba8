/*
 * Wraps a Service Bus BrokeredMessage as an IMessage, choosing at construction whether its body is
 * read as a string or as a stream. Lock and settlement calls (complete, abandon, dead-letter,
 * renew) are forwarded straight to the wrapped message. The body is not read until
 * SerializedContent is first used.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.ServiceBus.Messaging;

namespace Cloud.Common.Communication.ServiceBus
{
    internal class Message : IMessage
    {
        private readonly BrokeredMessage _message;
        private readonly Lazy<string> _body;
        private readonly Lazy<Stream> _bodyStream;

        public Message(BrokeredMessage message)
        {
            _message = message;
            object b;
            // Any non-null "isStream" property, even false, selects the stream path; only an
            // absent or null value reads the body as a string. Lazy caches that string, so
            // repeated reads return the same text.
            message.Properties.TryGetValue("isStream", out b);
            if (b == null)
                _body = new Lazy<string>(_message.GetBody<string>);
            else
                _bodyStream = new Lazy<Stream>(_message.GetBody<Stream>);
        }

        /// <summary>
        /// CAREFUL !!!
        /// if stream is used you should read it only once !
        /// </summary>
        public string SerializedContent => _bodyStream == null ? _body.Value : (new StreamReader(_bodyStream.Value)).ReadToEnd();

        public IDictionary<string, object> Properties => _message.Properties;
        public int DeliveryCount => _message.DeliveryCount;

        public void Abandon() => _message.Abandon();
        public void Abandon(IDictionary<string, object> propertiesToModify) => _message.Abandon(propertiesToModify);

        public void Complete() => _message.Complete();

        public void DeadLetter() => _message.DeadLetter();
        public void DeadLetter(IDictionary<string, object> propertiesToModify) => _message.DeadLetter(propertiesToModify);

        public void RenewLock() => _message.RenewLock();

        public void Dispose() => _message.Dispose();
    }
}
