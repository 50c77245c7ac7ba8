using System;
using System.Net.Sockets;

namespace Replay.Common.Implementation.VirtualDiskDriver.BelrinoDiskDriver
{
    /// <summary>
    /// Error reply: a 4-byte error code and a message string.
    /// </summary>
    internal class AAVDAgentErrorResponse : BelriNoDiskCommand
    {
        private string _message = string.Empty;

        public AAVDAgentErrorResponse()
        {
            Command = AAVDAgentCommands.ERROR_RESPONSE;
            Length = CommandSize();
        }

        public AAVDAgentErrorCodes ErrorCode { get; set; }

        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        public override ulong CommandSize()
        {
            return HeaderSize() + sizeof(uint) + (ulong)(_message.Length + 4);
        }

        protected override void SerializeBody(Socket sock)
        {
            sock.Send(BitConverter.GetBytes((uint)ErrorCode), sizeof(uint), SocketFlags.None);
            SerializeString(sock, _message);
        }

        public override void DeserializeBody(Socket sock, ulong len)
        {
            ErrorCode = (AAVDAgentErrorCodes)BitConverter.ToUInt32(Receive(sock, sizeof(uint)), 0);
            ulong pos = HeaderSize() + sizeof(uint);
            DeserializeString(sock, ref _message, ref pos, len);
        }
    }
}
