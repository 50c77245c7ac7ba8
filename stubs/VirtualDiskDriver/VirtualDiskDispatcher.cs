// Stand-in for the virtual disk driver's dispatcher (a device this machine lacks): listens on the dispatcher socket in the configured sockets folder and answers any caller's list, mount, unmount and volume header requests; a mount fetches the volume image's bytes from the backup server named in the request and attaches them read-only as a loop device, an unmount detaches it.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Mono.Unix;
using Mono.Unix.Native;
using Replay.Common.Implementation.Utilities;

namespace Replay.VirtualDiskDriver
{
    /// <summary>
    /// One request a connection: an 8-byte length (the whole command), a 2-byte command code and
    /// the body, numbers in this machine's byte order and strings as a 4-byte length and ASCII
    /// bytes; the answer has the same form.
    /// </summary>
    public sealed class VirtualDiskDispatcher : IDisposable
    {
        private const ushort MountRequest = 1;
        private const ushort MountResponse = 2;
        private const ushort UnmountRequest = 3;
        private const ushort UnmountResponse = 4;
        private const ushort ListRequest = 5;
        private const ushort ListResponse = 6;
        private const ushort VolumeHeaderRequest = 9;
        private const ushort VolumeHeaderResponse = 10;
        private const ushort ErrorResponse = 12;
        private const uint UnknownCommandError = 1;
        private const uint Error = 8;
        private const int CommandHeaderSize = 10;
        private const int VolumeHeaderSize = 120;

        private readonly Socket _listener = new Socket(AddressFamily.Unix, SocketType.Stream, ProtocolType.IP);
        private readonly List<Volume> _volumes = new List<Volume>();

        public VirtualDiskDispatcher(string socketsFolder)
        {
            SocketPath = Path.Combine(socketsFolder, "=aavdisk=dispatcher=extern");
        }

        public string SocketPath { get; private set; }

        /// <summary>
        /// Serves the sockets folder that the given driver configuration names until SIGINT or
        /// SIGTERM, then detaches what is still attached.
        /// </summary>
        public static void Run(string configurationFile)
        {
            using (var configuration = new ConfigParser(configurationFile))
            using (var dispatcher = new VirtualDiskDispatcher(configuration.GetStringValue("sockets_path")))
            {
                dispatcher.Start();
                Console.WriteLine("The virtual disk dispatcher listens on '{0}'; Ctrl+C stops it.", dispatcher.SocketPath);
                UnixSignal.WaitAny(new[] { new UnixSignal(Signum.SIGINT), new UnixSignal(Signum.SIGTERM) });
            }
        }

        public void Start()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(SocketPath));
            // A socket file that an earlier run left behind.
            File.Delete(SocketPath);
            _listener.Bind(new UnixEndPoint(SocketPath));
            _listener.Listen(16);
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            _listener.Close();
            File.Delete(SocketPath);
            lock (_volumes)
            {
                foreach (var volume in _volumes.ToList())
                {
                    Detach(volume);
                }
            }
        }

        private void Listen()
        {
            while (true)
            {
                Socket caller;
                try
                {
                    caller = _listener.Accept();
                }
                catch (Exception)
                {
                    // The listener was closed.
                    return;
                }

                ThreadPool.QueueUserWorkItem(_ => Serve(caller));
            }
        }

        private void Serve(Socket caller)
        {
            using (caller)
            {
                try
                {
                    var header = Receive(caller, CommandHeaderSize);
                    var body = new BinaryReader(new MemoryStream(Receive(caller, (int)BitConverter.ToUInt64(header, 0) - CommandHeaderSize)));
                    byte[] answer;
                    try
                    {
                        answer = Answer(BitConverter.ToUInt16(header, 8), body);
                    }
                    catch (Exception e)
                    {
                        answer = Message(ErrorResponse, writer => { writer.Write(Error); WriteString(writer, e.Message); });
                    }

                    caller.Send(answer);
                }
                catch (Exception)
                {
                    // The caller went away.
                }
            }
        }

        private byte[] Answer(ushort command, BinaryReader body)
        {
            switch (command)
            {
                case MountRequest:
                    var volume = Mount(body);
                    return Message(MountResponse, writer => { WriteString(writer, volume.Guid.ToString()); WriteString(writer, volume.Device); });
                case UnmountRequest:
                    Detach(Find(ReadString(body)));
                    return Message(UnmountResponse, writer => { });
                case ListRequest:
                    lock (_volumes)
                    {
                        return Message(ListResponse, writer =>
                        {
                            writer.Write((ushort)_volumes.Count);
                            foreach (var attached in _volumes)
                            {
                                WriteString(writer, attached.Guid.ToString());
                                WriteString(writer, attached.Device);
                            }
                        });
                    }
                case VolumeHeaderRequest:
                    var found = Find(ReadString(body));
                    return Message(VolumeHeaderResponse, writer =>
                    {
                        // The legacy file header's layout: the total and raw sizes at 48 and 56,
                        // the epochs at 88; what a loop device cannot tell stays zero.
                        var fields = new byte[VolumeHeaderSize];
                        BitConverter.GetBytes(found.Size).CopyTo(fields, 48);
                        BitConverter.GetBytes(found.Size).CopyTo(fields, 56);
                        BitConverter.GetBytes(found.Epoch).CopyTo(fields, 88);
                        BitConverter.GetBytes(found.StartEpoch).CopyTo(fields, 92);
                        writer.Write(fields);
                    });
                default:
                    return Message(ErrorResponse, writer => { writer.Write(UnknownCommandError); WriteString(writer, "Unknown command " + command); });
            }
        }

        private Volume Mount(BinaryReader body)
        {
            var volume = new Volume { Guid = Guid.NewGuid(), Epoch = body.ReadUInt32(), StartEpoch = body.ReadUInt32() };
            var server = new IPAddress(body.ReadBytes(4));
            // The port comes in network byte order.
            var port = body.ReadByte() << 8 | body.ReadByte();
            // The flags and the largest block size: a loop device needs neither.
            body.ReadUInt16();
            body.ReadUInt32();
            var imageId = ReadString(body);
            volume.LinkName = ReadString(body);
            // The security provider and the domain.
            ReadString(body);
            ReadString(body);
            var credentials = ReadString(body) + ":" + ReadString(body);

            volume.ImageFile = Path.Combine(Path.GetTempPath(), "aavdisk-" + volume.Guid + ".img");
            var request = WebRequest.Create(string.Format("http://{0}:{1}/{2}", server, port, Uri.EscapeDataString(imageId)));
            request.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(credentials));
            try
            {
                using (var response = request.GetResponse())
                using (var file = File.Create(volume.ImageFile))
                {
                    response.GetResponseStream().CopyTo(file);
                    volume.Size = (ulong)file.Length;
                }

                volume.Device = Losetup("-f", "--show", "-r", volume.ImageFile);
            }
            catch (WebException e) when (e.Response != null)
            {
                File.Delete(volume.ImageFile);
                using (var reader = new StreamReader(e.Response.GetResponseStream()))
                {
                    throw new InvalidOperationException(string.Format("The backup server {0}:{1} refused volume image '{2}': {3}", server, port, imageId, reader.ReadToEnd()));
                }
            }
            catch (Exception)
            {
                File.Delete(volume.ImageFile);
                throw;
            }

            lock (_volumes)
            {
                _volumes.Add(volume);
            }

            return volume;
        }

        /// <summary>
        /// The volume by its GUID or by the link name that its mount gave.
        /// </summary>
        private Volume Find(string name)
        {
            lock (_volumes)
            {
                var volume = _volumes.FirstOrDefault(v => v.Guid.ToString() == name || v.LinkName == name);
                if (volume == null)
                {
                    throw new InvalidOperationException(string.Format("No volume '{0}' is attached.", name));
                }

                return volume;
            }
        }

        private void Detach(Volume volume)
        {
            Losetup("-d", volume.Device);
            File.Delete(volume.ImageFile);
            lock (_volumes)
            {
                _volumes.Remove(volume);
            }
        }

        private static string Losetup(params string[] arguments)
        {
            var start = new ProcessStartInfo("losetup", string.Join(" ", arguments.Select(a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using (var process = Process.Start(start))
            {
                var output = process.StandardOutput.ReadToEnd();
                var error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new InvalidOperationException("losetup " + string.Join(" ", arguments) + ": " + error.Trim());
                }

                return output.Trim();
            }
        }

        private static byte[] Message(ushort command, Action<BinaryWriter> writeBody)
        {
            var stream = new MemoryStream();
            using (var writer = new BinaryWriter(stream))
            {
                writer.Write(0UL);
                writer.Write(command);
                writeBody(writer);
            }

            var message = stream.ToArray();
            BitConverter.GetBytes((ulong)message.Length).CopyTo(message, 0);
            return message;
        }

        private static string ReadString(BinaryReader reader)
        {
            return Encoding.ASCII.GetString(reader.ReadBytes((int)reader.ReadUInt32()));
        }

        private static void WriteString(BinaryWriter writer, string value)
        {
            writer.Write((uint)value.Length);
            writer.Write(Encoding.ASCII.GetBytes(value));
        }

        private static byte[] Receive(Socket socket, int count)
        {
            var bytes = new byte[count];
            for (var read = 0; read < count;)
            {
                var received = socket.Receive(bytes, read, count - read, SocketFlags.None);
                if (received == 0)
                {
                    throw new EndOfStreamException();
                }

                read += received;
            }

            return bytes;
        }

        private sealed class Volume
        {
            public Guid Guid;
            public string LinkName;
            public string Device;
            public string ImageFile;
            public ulong Size;
            public uint Epoch;
            public uint StartEpoch;
        }
    }
}
