/*
 * Connection handle that exposes its owning API and whether it is local.
 */
namespace Replay.Common.VddkApi.Contracts
{
    using System;

    public interface IVddkConnection : IDisposable
    {
        IVddkApi VddkApi { get; }

        bool IsLocal { get; }
    }
}
