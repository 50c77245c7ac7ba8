#region Import

using System.Net.Sockets;
using Replay.Common.Contracts.Encryption;
using Replay.Common.Contracts.Transfer;
using Replay.Common.Implementation.Hash;

#endregion

namespace Replay.Agent.Implementation.Transfer
{
    /// <summary>
    /// TCP data channel factory
    /// </summary>
    public class TransferDataChannelFactory : ITransferDataChannelFactory
    {
        /// <summary>
        /// Creates transfer data channel.
        /// </summary>
        /// <param name="client">TCP client.</param>
        /// <param name="disableTransmitFileFeature">Disables transmit file feature of data channel in order to make it use regular data transfer.</param>
        /// <param name="cryptoCodec">Cryptographic codec, in case data encryption is needed, null otherwise.</param>
        /// <returns>Transfer size channel.</returns>
        public ITransferDataChannel Create(TcpClient client, bool disableTransmitFileFeature = false, ICryptoCodec cryptoCodec = null)
        {
            // When cryptoCodec is null, no codec is passed and the channel is created without
            // encryption.
            return new TransferDataChannel(client, disableTransmitFileFeature, cryptoCodec);
        }

        /// <summary>
        /// Creates transfer data channel.
        /// </summary>
        /// <param name="client">TCP client.</param>
        /// <param name="hashCalculator">Hash calculator instance.</param>
        /// <param name="cryptoCodec">Cryptographic codec, in case data encryption is needed, null otherwise.</param>
        /// <returns>Transfer size channel.</returns>
        public ITransferDataChannel CreateWithVerification(TcpClient client, HashCalculator hashCalculator, ICryptoCodec cryptoCodec = null)
        {
            // Every block sent on this channel goes through the supplied hash calculator, in
            // addition to the optional encryption.
            return new TransferDataChannelWithVerification(client, hashCalculator, cryptoCodec);
        }
    }
}
