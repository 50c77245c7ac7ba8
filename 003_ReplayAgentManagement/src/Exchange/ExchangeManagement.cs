/*
 * Exposes the agent's Exchange operations as a management service by forwarding each call to one
 * of two collaborators. The exchange service handles file transmit sessions and DLL information.
 * The command executor runs an Exchange server command, reports its status and cancels it. A file
 * transfer runs in this order: start, then repeated continue calls, then end or cancel, with the
 * session identified between calls by a GUID string. The client certificate authenticator is
 * handed to the base class.
 */
using System;
using System.Globalization;
using System.IO;
using Replay.Agent.Contracts.Exchange;
using Replay.Common.Contracts.Authentication;
using Replay.Common.Contracts.FileTransferring;
using Replay.Common.Management.Authentication;
using Replay.ServiceHost.Contracts.Hosting;

namespace Replay.Agent.Management.Exchange
{
    public class ExchangeManagement : NtlmOrCertificateAuthenticatedService, IExchangeManagement, IExchangeServerManagement
    {
        private readonly IExchangeService _exchangeService;
        private readonly IExchangeServerCommandExecutor _exchangeServerCommandExecutor;

        public ExchangeManagement(
            IClientCertificateAuthenticator clientCertificateAuthenticator,
            IExchangeService exchangeService,
            IExchangeServerCommandExecutor exchangeServerCommandExecutor)
            : base(clientCertificateAuthenticator)
        {
            _exchangeService = exchangeService;
            _exchangeServerCommandExecutor = exchangeServerCommandExecutor;
        }

        public FileTransmitResponse StartNewFileTransmitSession(FileTransmitRequest fileTransmitRequest)
        {
            return _exchangeService.StartNewFileTransmitSession(fileTransmitRequest);
        }

        public void ContinueTransmitFile(string fileTransmitSessionId, string bytesToRead, Stream dataStream)
        {
            // Both parameters arrive as strings. The session id must parse as a GUID, and the byte
            // count as an unsigned 32-bit number in invariant culture. Otherwise Parse throws a
            // FormatException, or an OverflowException for a count above 4294967295, before the
            // exchange service is called. The returned stream is disposed by the using block.
            using (var outDataStream = _exchangeService.ContinueTransmitFile(Guid.Parse(fileTransmitSessionId), uint.Parse(bytesToRead, CultureInfo.InvariantCulture)))
            {
                // CopyTo uses its default buffer size, so a zero-length stream copies nothing.
                // Flush pushes the data out before the result
                // stream is disposed.
                outDataStream.CopyTo(dataStream);
                dataStream.Flush();
            }
        }

        public void EndTransmitFile(string fileTransmitSessionId)
        {
            _exchangeService.EndTransmitFile(Guid.Parse(fileTransmitSessionId));
        }

        public void CancelTransmitFile(string fileTransmitSessionId)
        {
            _exchangeService.CancelTransmitFile(Guid.Parse(fileTransmitSessionId));
        }

        public FileInformation GetExchangeDllInfo(string fileName)
        {
            return _exchangeService.GetExchangeDllInfo(fileName);
        }

        public void ExecuteExchangeServerCommand(ExchangeServerCommandRequest request)
        {
            _exchangeServerCommandExecutor.ExecuteCommandRequest(request);
        }

        public ExchangeServerCommandStatus GetExchangeServerCommandStatus()
        {
            return _exchangeServerCommandExecutor.GetCommandStatus();
        }

        public void CancelExchangeServerCommand()
        {
            _exchangeServerCommandExecutor.CancelCommand();
        }
    }
}
