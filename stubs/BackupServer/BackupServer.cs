// Stand-in for the backup server (a host this machine lacks): answers over HTTPS on 127.0.0.1 the REST calls of the server's client that the mount tool makes, from the data its caller gives it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Threading;
using Replay.Common.Contracts.Metadata;
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.RecoveryPoints;
using WCFClientBase;

namespace Replay.Core.Server
{
    /// <summary>
    /// Serves the agents, the recovery points by agent (all, or paged with the newest first), the
    /// volume images by id and the server's metadata, to requests that bring the Basic
    /// credentials it was made with.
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
            Metadata = new CoreMetadata();
        }

        public AgentInfoCollection Agents { get; private set; }

        /// <summary>
        /// The recovery points of every agent, each found by its AgentId.
        /// </summary>
        public RecoveryPointSummaryInfoCollection RecoveryPoints { get; private set; }

        public IDictionary<string, VolumeImageInfo> VolumeImages { get; private set; }

        public CoreMetadata Metadata { get; set; }

        public int Port { get; private set; }

        /// <summary>
        /// Listens on a free port of 127.0.0.1, with a certificate made for it, and returns the port.
        /// </summary>
        public int Start()
        {
            var freePort = new TcpListener(IPAddress.Loopback, 0);
            freePort.Start();
            Port = ((IPEndPoint)freePort.LocalEndpoint).Port;
            freePort.Stop();

            var prefix = string.Format("https://127.0.0.1:{0}{1}", Port, BasePath);
            _certificateFolder = Path.Combine(Path.GetTempPath(), "backupserver-" + Port);
            Directory.CreateDirectory(_certificateFolder);
            var certificatePath = Path.Combine(_certificateFolder, "server.cer");
            var privateKeyPath = Path.Combine(_certificateFolder, "server.pvk");
            MonoListener.CertificateMaker.GenerateCertificate(new[] { "-r", "-n", "CN=127.0.0.1", "-sv", privateKeyPath, certificatePath });
            MonoListener.CertificateMaker.InstallListenerCertificate(prefix, certificatePath, privateKeyPath);

            _listener.Prefixes.Add(prefix);
            _listener.AuthenticationSchemes = AuthenticationSchemes.Basic;
            _listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
            return Port;
        }

        public void Dispose()
        {
            _listener.Close();
            if (_certificateFolder != null)
            {
                Directory.Delete(_certificateFolder, true);
                var installed = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono", "httplistener", Port.ToString());
                File.Delete(installed + ".cer");
                File.Delete(installed + ".pvk");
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
                    // The listener was closed.
                    return;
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

                    HttpStatusCode status;
                    var body = Answer(context.Request, out status);
                    response.StatusCode = (int)status;
                    response.ContentType = "application/xml; charset=utf-8";
                    new DataContractSerializer(body.GetType()).WriteObject(response.OutputStream, body);
                }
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
