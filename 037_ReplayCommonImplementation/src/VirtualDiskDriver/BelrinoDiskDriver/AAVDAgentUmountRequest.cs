using System;
using System.Net.Sockets;

namespace Replay.Common.Implementation.VirtualDiskDriver.BelrinoDiskDriver
{
    /// <summary>
    /// Asks to dismount the volume named by its GUID string.
    /// </summary>
    public class AAVDAgentUmountRequest : BelriNoDiskCommand
    {
        private string _volumeGuidName = string.Empty;

        public AAVDAgentUmountRequest()
        {
            Command = AAVDAgentCommands.UMOUNT_REQUEST;
            Length = CommandSize();
        }

        public string volumeGuidName
        {
            get { return _volumeGuidName; }
            set { _volumeGuidName = value; }
        }

        public override ulong CommandSize()
        {
            return HeaderSize() + (ulong)((_volumeGuidName ?? string.Empty).Length + 4);
        }

        protected override void SerializeBody(Socket sock)
        {
            SerializeString(sock, _volumeGuidName);
        }

        public override void DeserializeBody(Socket sock, ulong len)
        {
            throw new NotSupportedException("This is request, not response");
        }
    }
}
