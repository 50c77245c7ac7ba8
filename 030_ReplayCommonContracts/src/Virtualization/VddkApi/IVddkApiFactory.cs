/*
 * Creates an IVddkApi instance for the given cancellation token.
 */
using System.Threading;
using Replay.Common.VddkApi.Contracts;

namespace Replay.Common.Contracts.Virtualization.VddkApi
{
    public interface IVddkApiFactory
    {
        IVddkApi Create(CancellationToken cancellationToken);
    }
}
