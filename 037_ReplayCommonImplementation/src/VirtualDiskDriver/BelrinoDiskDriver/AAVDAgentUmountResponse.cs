using System.Net.Sockets;

namespace Replay.Common.Implementation.VirtualDiskDriver.BelrinoDiskDriver
{
    /// <summary>
    /// Dismount reply; it has no body.
    /// </summary>
    public class AAVDAgentUmountResponse : BelriNoDiskCommand
    {
        public AAVDAgentUmountResponse()
        {
            Command = AAVDAgentCommands.UMOUNT_RESPONSE;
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
        }
    }
}
