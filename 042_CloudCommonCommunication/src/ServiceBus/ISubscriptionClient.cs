/*
 * Contract for receiving subscription messages, either through a cancellable Receive or a
 * TryReceive reporting success.
 */
namespace Cloud.Common.Communication.ServiceBus
{
    using System;
    using System.Threading;

    public interface ISubscriptionClient : IDisposable
    {
        IMessage Receive(CancellationToken cancellationToken, TimeSpan? retryTimeout = null);

        bool TryReceive(out IMessage message);
    }
}
