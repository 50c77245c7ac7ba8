/*
 * Creates a TransferDataServer from the shared channel and codec factories and starts it with the
 * given parameters.
 */
using Replay.Common.Contracts.Encryption;

namespace Replay.Agent.Implementation.Transfer
{
    public class TransferDataServerFactory : ITransferDataServerFactory
    {
        private readonly ITransferDataChannelFactory _transferDataChannelFactory;
        private readonly ICryptoCodecFactory _cryptoCodecFactory;

        public TransferDataServerFactory(
            ITransferDataChannelFactory transferDataChannelFactory,
            ICryptoCodecFactory cryptoCodecFactory)
        {
            _transferDataChannelFactory = transferDataChannelFactory;
            _cryptoCodecFactory = cryptoCodecFactory;
        }

        public ITransferDataServer Start(TransferDataServerParameters transferDataServerParameters)
        {
            TransferDataServer server = new TransferDataServer(transferDataServerParameters, _transferDataChannelFactory, _cryptoCodecFactory);
            try
            {
                server.Start();
            }
            catch
            {
                // A server whose Start failed is disposed, which stops any listener it opened,
                // before the exception is rethrown, so callers only ever receive a server that is
                // listening.
                server.Dispose();
                throw;
            }
            return server;
        }
    }
}
