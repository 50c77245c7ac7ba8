// Stand-in for the backup server (a host this machine lacks): answers over HTTPS on a loopback address the REST calls of the server's client that the mount tool makes, and serves the volume images' bytes over HTTP on its daemon port to the virtual disk driver, from the data its caller or its data file gives it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Threading;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Utilities.Converters;
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.RecoveryPoints;
using WCFClientBase;

namespace Replay.Core.Server
{
    /// <summary>
    /// Serves the agents, the recovery points by agent (all, or paged with the newest first), the
    /// volume images by id and the server's metadata, and on the daemon port each volume image's
    /// bytes (GET /IMAGE-ID), to requests that bring the Basic credentials it was made with.
    /// </summary>
    public sealed class BackupServer : IDisposable
    {
        private const string BasePath = "/apprecovery/api/core/";

        private readonly System.Net.HttpListener _listener = new System.Net.HttpListener();
        private readonly string _userName;
        private readonly string _password;
        private string _certificateFolder;

        public BackupServer(string userName, string password)
        {
            _userName = userName;
            _password = password;
            Agents = new AgentInfoCollection();
            RecoveryPoints = new RecoveryPointSummaryInfoCollection();
            VolumeImages = new Dictionary<string, VolumeImageInfo>();
            ImageFiles = new Dictionary<string, string>();
            Metadata = new CoreMetadata();
        }

        public AgentInfoCollection Agents { get; private set; }

        /// <summary>
        /// The recovery points of every agent, each found by its AgentId.
        /// </summary>
        public RecoveryPointSummaryInfoCollection RecoveryPoints { get; private set; }

        public IDictionary<string, VolumeImageInfo> VolumeImages { get; private set; }

        /// <summary>
        /// The file that holds the bytes of each volume image, by the image's id.
        /// </summary>
        public IDictionary<string, string> ImageFiles { get; private set; }

        public CoreMetadata Metadata { get; set; }

        public int Port { get; private set; }

        public int DaemonPort { get; private set; }

        /// <summary>
        /// Serves the data file's machines, points and images on 127.0.0.1 until SIGINT or SIGTERM.
        /// </summary>
        public static void Run(string dataFile, string userName, string password, int port, int daemonPort)
        {
            using (var server = new BackupServer(userName, password))
            {
                server.Load(dataFile);
                server.Start("127.0.0.1", port, daemonPort);
                Console.WriteLine("The backup server serves {0} machine(s), {1} recovery point(s) and {2} volume image(s) on 127.0.0.1, port {3}, daemon port {4}; Ctrl+C stops it.",
                    server.Agents.Count, server.RecoveryPoints.Count, server.VolumeImages.Count, server.Port, server.DaemonPort);
                Mono.Unix.UnixSignal.WaitAny(new[] { new Mono.Unix.UnixSignal(Mono.Unix.Native.Signum.SIGINT), new Mono.Unix.UnixSignal(Mono.Unix.Native.Signum.SIGTERM) });
            }
        }

        /// <summary>
        /// Reads a data file of lines "machine ID NAME", "point ID MACHINE-ID TIME" and "image
        /// POINT-ID IMAGE-ID FILE-SYSTEM VOLUME-NAME FILE" (the file of the image's bytes, beside the
        /// data file when relative); '#' starts a comment line. An image id ends in
        /// "VOLUME-GUID:EPOCH", which its header carries.
        /// </summary>
        public void Load(string dataFile)
        {
            var folder = Path.GetDirectoryName(Path.GetFullPath(dataFile));
            foreach (var line in File.ReadAllLines(dataFile))
            {
                var fields = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (fields.Length == 0 || fields[0].StartsWith("#", StringComparison.Ordinal))
                {
                    continue;
                }

                if (fields[0] == "machine" && fields.Length == 3)
                {
                    Agents.Add(new AgentInfo { Id = Guid.Parse(fields[1]), DisplayName = fields[2] });
                }
                else if (fields[0] == "point" && fields.Length == 4)
                {
                    RecoveryPoints.Add(new RecoveryPointSummaryInfo { Id = fields[1], AgentId = Guid.Parse(fields[2]), DateTimestamp = DateTime.Parse(fields[3], CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal) });
                }
                else if (fields[0] == "image" && fields.Length == 6)
                {
                    AddImage(RecoveryPoints.Single(point => point.Id == fields[1]), fields[2], fields[3].ToFileSystemType(), fields[4], Path.Combine(folder, fields[5]));
                }
                else
                {
                    throw new InvalidDataException(string.Format("'{0}' is no machine, point or image line.", line));
                }
            }
        }

        /// <summary>
        /// Listens on the address's port and daemon port (free ones when 0): the API over HTTPS with
        /// a certificate made for it, the images' bytes over HTTP. Returns the port.
        /// </summary>
        public int Start(string address = "127.0.0.1", int port = 0, int daemonPort = 0)
        {
            Port = port == 0 ? FreePort() : port;
            DaemonPort = daemonPort == 0 ? FreePort() : daemonPort;

            var prefix = string.Format("https://{0}:{1}{2}", address, Port, BasePath);
            _certificateFolder = Path.Combine(Path.GetTempPath(), "backupserver-" + Port);
            Directory.CreateDirectory(_certificateFolder);
            var certificatePath = Path.Combine(_certificateFolder, "server.cer");
            var privateKeyPath = Path.Combine(_certificateFolder, "server.pvk");
            MonoListener.CertificateMaker.GenerateCertificate(new[] { "-r", "-n", "CN=" + address, "-sv", privateKeyPath, certificatePath });
            MonoListener.CertificateMaker.InstallListenerCertificate(prefix, certificatePath, privateKeyPath);

            _listener.Prefixes.Add(prefix);
            _listener.Prefixes.Add(string.Format("http://{0}:{1}/", address, DaemonPort));
            _listener.AuthenticationSchemes = AuthenticationSchemes.Basic;
            _listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
            return Port;
        }

        private void AddImage(RecoveryPointSummaryInfo point, string id, Replay.Common.Contracts.Storage.FileSystemType fileSystem, string volumeName, string file)
        {
            var size = (ulong)new FileInfo(file).Length;
            point.VolumeImageSummaries.Add(new VolumeImageSummaryInfo { Id = id, VolumeDisplayName = volumeName, FileSystem = fileSystem, Size = size, DateTimestamp = point.DateTimestamp });

            var image = new VolumeImageInfo { Id = id, VolumeDisplayName = volumeName, FileSystem = fileSystem, Size = size, RawCapacity = size, DateTimestamp = point.DateTimestamp };
            image.Header = new VolumeImageHeader { DisplayName = volumeName, Metadata = new AgentMetadata { AgentId = point.AgentId } };
            var parts = id.Split('#', ':');
            Guid volume;
            uint epoch;
            if (parts.Length >= 2 && Guid.TryParse(parts[parts.Length - 2], out volume) && uint.TryParse(parts[parts.Length - 1], out epoch))
            {
                image.Header.ReplayInfo.Id = volume;
                image.Header.ReplayInfo.Number = epoch;
            }

            VolumeImages[id] = image;
            ImageFiles[id] = file;
        }

        private static int FreePort()
        {
            var freePort = new TcpListener(IPAddress.Loopback, 0);
            freePort.Start();
            var port = ((IPEndPoint)freePort.LocalEndpoint).Port;
            freePort.Stop();
            return port;
        }

        public void Dispose()
        {
            _listener.Close();
            if (_certificateFolder != null)
            {
                Directory.Delete(_certificateFolder, true);
                MonoListener.CertificateMaker.RemoveListenerCertificate(Port);
            }
        }

        private void Listen()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    // The listener was closed, or one request failed to be accepted.
                    if (!_listener.IsListening)
                    {
                        return;
                    }

                    continue;
                }

                using (var response = context.Response)
                {
                    var identity = context.User == null ? null : context.User.Identity as HttpListenerBasicIdentity;
                    if (identity == null || identity.Name != _userName || identity.Password != _password)
                    {
                        response.StatusCode = (int)HttpStatusCode.Unauthorized;
                        response.AddHeader("WWW-Authenticate", "Basic realm=\"core\"");
                        continue;
                    }

                    if (context.Request.Url.Port == DaemonPort)
                    {
                        ServeImage(context.Request, response);
                        continue;
                    }

                    HttpStatusCode status;
                    var body = Answer(context.Request, out status);
                    response.StatusCode = (int)status;
                    response.ContentType = "application/xml; charset=utf-8";
                    new DataContractSerializer(body.GetType()).WriteObject(response.OutputStream, body);
                }
            }
        }

        private void ServeImage(HttpListenerRequest request, HttpListenerResponse response)
        {
            var id = Uri.UnescapeDataString(request.RawUrl.TrimStart('/'));
            string file;
            if (request.HttpMethod != "GET" || !ImageFiles.TryGetValue(id, out file))
            {
                response.StatusCode = (int)HttpStatusCode.NotFound;
                var message = System.Text.Encoding.UTF8.GetBytes(string.Format("Volume image '{0}' was not found.", id));
                response.OutputStream.Write(message, 0, message.Length);
                return;
            }

            using (var bytes = File.OpenRead(file))
            {
                response.ContentLength64 = bytes.Length;
                bytes.CopyTo(response.OutputStream);
            }
        }

        private object Answer(HttpListenerRequest request, out HttpStatusCode status)
        {
            status = HttpStatusCode.OK;
            var path = request.Url.AbsolutePath.Substring(BasePath.Length).TrimEnd('/').Split('/')
                .Select(segment => ParameterEncoder.Decode(Uri.UnescapeDataString(segment))).ToArray();

            if (request.HttpMethod == "GET")
            {
                if (path.Length == 1 && path[0] == "agents")
                {
                    return Agents;
                }

                if (path.Length == 1 && path[0] == "metadata")
                {
                    return Metadata;
                }

                if (path.Length == 3 && path[0] == "recoveryPoints" && path[1] == "images")
                {
                    VolumeImageInfo image;
                    if (VolumeImages.TryGetValue(path[2], out image))
                    {
                        return image;
                    }

                    status = HttpStatusCode.NotFound;
                    return new ServerError { Message = string.Format("Volume image '{0}' was not found.", path[2]) };
                }

                Guid agentId;
                if (path.Length == 4 && path[0] == "recoveryPoints" && path[1] == "agents" && Guid.TryParse(path[2], out agentId))
                {
                    if (Agents.All(agent => agent.Id != agentId))
                    {
                        status = HttpStatusCode.NotFound;
                        return new ServerError { Message = string.Format("Agent '{0}' was not found.", path[2]) };
                    }

                    var points = RecoveryPoints.Where(point => point.AgentId == agentId).OrderByDescending(point => point.DateTimestamp).ToList();
                    if (path[3] == "all")
                    {
                        return new RecoveryPointSummaryInfoCollection(points);
                    }

                    int max, page;
                    if (path[3] == "paged" && int.TryParse(request.QueryString["max"], out max) && int.TryParse(request.QueryString["page"], out page) && max > 0 && page > 0)
                    {
                        return new GetRecoveryPointsResponse
                        {
                            TotalMatchingRecoveryPoints = (ulong)points.Count,
                            RecoveryPoints = new RecoveryPointSummaryInfoCollection(points.Skip((page - 1) * max).Take(max))
                        };
                    }
                }
            }

            status = HttpStatusCode.NotFound;
            return new ServerError { Message = string.Format("No operation answers {0} {1}.", request.HttpMethod, request.Url.AbsolutePath) };
        }
    }
}
