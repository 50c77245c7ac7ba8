/*
 * A disposable server connection identified by host and port that can return a
 * HyperVServerSummary.
 */
using System;

namespace Replay.Common.Contracts.Virtualization.HyperV
{
    public interface IHyperVServer : IDisposable
    {
        string Server { get; }
        int Port { get; }

        HyperVServerSummary GetSummary();
    }
}
