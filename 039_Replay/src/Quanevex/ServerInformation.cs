/*
 * Holds one server's connection settings and builds the core client for it. The constructor
 * derives the API URI from the server name and port, creates a client for that URI and binds the
 * given credentials to it, so a new instance is needed to change any of these.
 */
using System;
using System.Net;
using Replay.Core.Client;

namespace Replay.Quanevex
{
    public class ServerInformation
    {
        public ServerInformation(string server, int port, int remoteDaemonPort, NetworkCredential credentials)
        {
            Server = server;
            Port = port;
            RemoteDaemonPort = remoteDaemonPort;
            Credentials = credentials;
            ServerUri = new Uri(string.Format("https://{0}:{1}/apprecovery/api/core/", server, port));
            var factory = new CoreClientFactory();
            CoreClient = factory.Create(ServerUri);
            CoreClient.UseSpecificCredentials(Credentials);
        }

        public NetworkCredential Credentials { get; private set; }
        public Uri ServerUri { get; private set; }

        public string Server { get; private set; }
        public int Port { get; private set; }
        public int RemoteDaemonPort { get; private set; }
        /// <summary>
        /// Already configured with Credentials when construction finishes; the private setters keep
        /// it tied to ServerUri.
        /// </summary>
        public ICoreClient CoreClient { get; private set; }

        public override string ToString()
        {
            return $"[ServerInformation: Credentials={Credentials}, ServerUri={ServerUri}, Server={Server}, RemoteDaemonPort={RemoteDaemonPort}, CoreClient={CoreClient}]";
        }
    }//End class
}//End namespace
