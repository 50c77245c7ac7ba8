/*
 * A disposable server connection with host, port, SSL thumbprint and connection state. It has
 * separate flags for PBM support and PBM connection, and can return an EsxServerSummary.
 */
using System;

namespace Replay.Common.Contracts.Virtualization.VSphereApi
{
    public interface IEsxServer : IDisposable
    {
        string Server { get; }
        int Port { get; }
        string SslThumbprint { get; }
        bool IsConnected { get; }
        bool IsPbmSupported { get; }
        bool IsPbmConnected { get; }

        Replay.Common.Contracts.Virtualization.ESXi.EsxServerSummary GetSummary();
    }
}
