using System;
using System.Net.Sockets;

namespace Replay.Common.Implementation.VirtualDiskDriver.BelrinoDiskDriver
{
    /// <summary>
    /// Asks to mount a recovery point image as a virtual volume. The body holds Epoch, StartEpoch,
    /// IpAddress, Port, Flags and MaxNbdBlockSize, then the image file, link name, security
    /// provider, domain, user name and password strings.
    /// </summary>
    public class AAVDAgentMountRequest : BelriNoDiskCommand
    {
        public AAVDAgentMountRequest()
        {
            Command = AAVDAgentCommands.MOUNT_REQUEST;
            Length = CommandSize();
        }

        public uint IpAddress { get; set; }

        public ushort Port { get; set; }

        public uint Epoch { get; set; }

        public uint StartEpoch { get; set; }

        public ushort Flags { get; set; }

        public uint MaxNbdBlockSize { get; set; }

        public string ImageFile { get; set; }

        public string LinkName { get; set; }

        public string SecurityProvider { get; set; }

        public string Domain { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        public override ulong CommandSize()
        {
            ulong size = HeaderSize() + sizeof(uint) * 4 + sizeof(ushort) * 2;
            foreach (var value in new[] { ImageFile, LinkName, SecurityProvider, Domain, UserName, Password })
            {
                size += (ulong)((value ?? string.Empty).Length + 4);
            }

            return size;
        }

        protected override void SerializeBody(Socket sock)
        {
            sock.Send(BitConverter.GetBytes(Epoch), sizeof(uint), SocketFlags.None);
            sock.Send(BitConverter.GetBytes(StartEpoch), sizeof(uint), SocketFlags.None);
            sock.Send(BitConverter.GetBytes(IpAddress), sizeof(uint), SocketFlags.None);
            sock.Send(BitConverter.GetBytes(Port), sizeof(ushort), SocketFlags.None);
            sock.Send(BitConverter.GetBytes(Flags), sizeof(ushort), SocketFlags.None);
            sock.Send(BitConverter.GetBytes(MaxNbdBlockSize), sizeof(uint), SocketFlags.None);
            SerializeString(sock, ImageFile);
            SerializeString(sock, LinkName);
            SerializeString(sock, SecurityProvider);
            SerializeString(sock, Domain);
            SerializeString(sock, UserName);
            SerializeString(sock, Password);
        }

        public override void DeserializeBody(Socket sock, ulong len)
        {
            throw new NotSupportedException("This is request, not response");
        }
    }
}
