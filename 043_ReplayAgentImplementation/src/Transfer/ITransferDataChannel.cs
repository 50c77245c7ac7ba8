/*
 * Carries a transfer session over a TCP client. Incoming requests arrive as an observable stream
 * tied to a cancellation token, and the channel answers with authentication, volume data or error
 * responses. The factory builds a channel either with a switch that disables the transmit-file
 * feature or with a hash calculator for verification, and both kinds take a crypto codec.
 */
using System;
using System.ComponentModel.Composition;
using System.Threading;
using Replay.Agent.Contracts.Transfer;
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Common.Containers.Implementation.Buffers;
using Replay.Common.Contracts.Encryption;
using Replay.Common.Contracts.Storage;
using Replay.Common.Implementation.Hash;
using WCFClientBase;

namespace Replay.Agent.Implementation.Transfer
{
    public interface ITransferDataChannel : IDisposable
    {
        System.Net.EndPoint RemoteEndPoint { get; }

        IObservable<TransferDataRequest> WhenRequestReceived(CancellationToken cancellationToken);

        void SendAuthenticationResponse(TransferDataAuthenticationResponse response);

        void SendVolumeDataResponse(IVolume volume, TransferDataIORequest request, UInt64 volumeSize, AdHocBuffer<Byte> dataToSend = null);

        void SendErrorResponse(ServerError error);
    }

    public interface ITransferDataChannelFactory
    {
        ITransferDataChannel Create(System.Net.Sockets.TcpClient client, Boolean disableTransmitFileFeature, ICryptoCodec cryptoCodec);
        ITransferDataChannel CreateWithVerification(System.Net.Sockets.TcpClient client, HashCalculator hashCalculator, ICryptoCodec cryptoCodec);
    }
}
