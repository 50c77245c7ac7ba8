/*
 * Starts a transfer data server from its parameters, and the server exposes its Uri and is
 * disposable.
 */
using System;
using System.ComponentModel.Composition;
using Replay.Agent.Contracts.Transfer;

namespace Replay.Agent.Implementation.Transfer
{
    public interface ITransferDataServer : IDisposable
    {
        Uri Uri { get; }
    }

    public interface ITransferDataServerFactory
    {
        ITransferDataServer Start(TransferDataServerParameters transferDataServerParameters);
    }
}
