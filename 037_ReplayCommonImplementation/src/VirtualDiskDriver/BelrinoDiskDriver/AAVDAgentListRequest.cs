using System;
using System.Net.Sockets;

namespace Replay.Common.Implementation.VirtualDiskDriver.BelrinoDiskDriver
{
    /// <summary>
    /// Asks for the mounted volumes; the request has no body.
    /// </summary>
    public class AAVDAgentListRequest : BelriNoDiskCommand
    {
        public AAVDAgentListRequest()
        {
            Command = AAVDAgentCommands.LIST_REQUEST;
            Length = CommandSize();
        }

        public override ulong CommandSize()
        {
            return HeaderSize();
        }

        protected override void SerializeBody(Socket sock)
        {
        }

        public override void DeserializeBody(Socket sock, ulong len)
        {
            throw new NotSupportedException("This is request, not response");
        }
    }
}
