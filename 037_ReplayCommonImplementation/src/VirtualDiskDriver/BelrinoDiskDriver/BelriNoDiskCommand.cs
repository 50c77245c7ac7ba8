using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;

namespace Replay.Common.Implementation.VirtualDiskDriver.BelrinoDiskDriver
{
    /// <summary>
    /// A command of the virtual-disk dispatcher protocol. On the wire a command is an 8-byte length
    /// (the whole command, header included), a 2-byte command code and the body. A string is a
    /// 4-byte length followed by its bytes.
    /// </summary>
    public abstract class BelriNoDiskCommand
    {
        public enum AAVDAgentCommands : ushort
        {
            UNKNOWN_COMMAND = 0,
            MOUNT_REQUEST,
            MOUNT_RESPONSE,
            UMOUNT_REQUEST,
            UMOUNT_RESPONSE,
            LIST_REQUEST,
            LIST_RESPONSE,
            QUERY_VOLUME_INFO_REQUEST,
            QUERY_VOLUME_INFO_RESPONSE,
            GET_VOLUME_TEVO_HEADER_REQUEST,
            GET_VOLUME_TEVO_HEADER_RESPONSE,
            MODIFIED_BLOCKS_REQUEST,
            ERROR_RESPONSE
        }

        private readonly List<byte> _receivedStrings = new List<byte>();

        public AAVDAgentCommands Command { get; protected set; }

        public ulong Length { get; protected set; }

        /// <summary>
        /// The MD5 digest of the strings read from the body, set by calcHash.
        /// </summary>
        public byte[] Hash { get; private set; }

        public abstract ulong CommandSize();

        public abstract void DeserializeBody(Socket sock, ulong len);

        protected abstract void SerializeBody(Socket sock);

        public static ulong HeaderSize()
        {
            return sizeof(ulong) + sizeof(ushort);
        }

        /// <summary>
        /// Sends the header, with the length worked out from the current content, and the body.
        /// </summary>
        public void Serialize(Socket sock)
        {
            Length = CommandSize();
            sock.Send(BitConverter.GetBytes(Length), sizeof(ulong), SocketFlags.None);
            sock.Send(BitConverter.GetBytes((ushort)Command), sizeof(ushort), SocketFlags.None);
            SerializeBody(sock);
        }

        protected static void SerializeString(Socket sock, string value)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(value ?? string.Empty);
            sock.Send(BitConverter.GetBytes((uint)bytes.Length), sizeof(uint), SocketFlags.None);
            if (bytes.Length > 0)
            {
                sock.Send(bytes, bytes.Length, SocketFlags.None);
            }
        }

        /// <summary>
        /// Reads one string; pos counts the bytes read so far and must stay within len.
        /// </summary>
        protected void DeserializeString(Socket sock, ref string value, ref ulong pos, ulong len)
        {
            byte[] lengthBytes = Receive(sock, sizeof(uint));
            uint stringLength = BitConverter.ToUInt32(lengthBytes, 0);
            pos += sizeof(uint);
            if (pos + stringLength > len)
            {
                throw new SerializationException("Error deserialize string: wrong length");
            }

            byte[] bytes = Receive(sock, (int)stringLength);
            pos += stringLength;
            _receivedStrings.AddRange(bytes);
            value = Encoding.ASCII.GetString(bytes);
        }

        protected void calcHash()
        {
            using (MD5 md5 = MD5.Create())
            {
                Hash = md5.ComputeHash(_receivedStrings.ToArray());
            }
        }

        protected static byte[] RawSerialize(object value)
        {
            int size = Marshal.SizeOf(value);
            byte[] bytes = new byte[size];
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.StructureToPtr(value, buffer, false);
                Marshal.Copy(buffer, bytes, 0, size);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }

            return bytes;
        }

        protected static byte[] Receive(Socket sock, int count)
        {
            byte[] bytes = new byte[count];
            for (int read = 0; read < count; )
            {
                int received = sock.Receive(bytes, read, count - read, SocketFlags.None);
                if (received == 0)
                {
                    throw new SerializationException("Error receiving from socket: connection closed");
                }

                read += received;
            }

            return bytes;
        }
    }
}
