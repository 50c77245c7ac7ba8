using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using Microsoft.Http;
using Replay.Agent.Client;
using WCFClientBase;
using Xunit;

namespace Replay.Tests.Client
{
    public class ClientBaseTests
    {
        [DataContract(Namespace = "")]
        public class Volume
        {
            [DataMember]
            public string Name { get; set; }

            [DataMember]
            public long Size { get; set; }
        }

        private class Authentication : IClientAuthentication
        {
            public ICredentials InternalCredentials { get; private set; }
            public Func<Uri, NetworkCredential> GetAlternateCredentials { get; set; }
            public RemoteCertificateValidationCallback CertificateValidationCallback { get; set; }
            public X509Certificate2Collection ClientCertificates { get; } = new X509Certificate2Collection();
            public ClientTimeoutSettings TimeoutSettings { get; set; } = new ClientTimeoutSettings { ConnectionTimeout = TimeSpan.FromSeconds(10), ReadWriteTimeout = TimeSpan.FromSeconds(10) };
            public void UseDefaultCredentials() => InternalCredentials = CredentialCache.DefaultCredentials;
            public void UseSpecificCredentials(ICredentials credential) => InternalCredentials = credential;
            public void UseNoCredentials() => InternalCredentials = null;
        }

        // Made as the agent's client classes are: a base address per service, a URI template per call.
        private class VolumesClient : ClientBase
        {
            public VolumesClient(Uri uri)
                : base(new Authentication(), new Uri(uri, "volumes/"))
            {
            }

            public Volume Resize(string name, Volume volume)
            {
                var uri = new UriTemplate("{name}/size").BindByName(Uri, new NameValueCollection { { "name", name } });
                return ExecuteServiceCall<Volume, Volume>(uri, volume, "PUT");
            }
        }

        private class Received
        {
            public string Method;
            public string Path;
            public string ContentType;
            public Volume Body;
            public byte[] Content;
        }

        [Fact]
        public void PutSendsTheRequestAsADataContractAndReadsTheReply()
        {
            using (var listener = Listen(out var address))
            {
                var served = Answer(listener, 200, new Volume { Name = "sda1", Size = 4096 });

                var reply = new VolumesClient(address).Resize("sda1", new Volume { Name = "sda1", Size = 2048 });

                var request = served.Result;
                Assert.Equal("PUT", request.Method);
                Assert.Equal("/agent/volumes/sda1/size", request.Path);
                Assert.StartsWith("application/xml", request.ContentType);
                Assert.Equal(2048, request.Body.Size);
                Assert.Equal("sda1", reply.Name);
                Assert.Equal(4096, reply.Size);
            }
        }

        [Fact]
        public void ServerErrorIsThrownWithTheServersMessage()
        {
            using (var listener = Listen(out var address))
            {
                var served = Answer(listener, 500, new ServerError(new InvalidOperationException("Volume sda1 is busy")));

                var error = Assert.Throws<ClientServerErrorException>(() => new VolumesClient(address).Resize("sda1", new Volume()));

                served.Wait();
                Assert.Equal("Volume sda1 is busy", error.ServerError.Message);
                Assert.Contains("Volume sda1 is busy", error.Message);
                Assert.IsType<InvalidOperationException>(error.InnerException);
            }
        }

        [Fact]
        public void AStreamedPostSendsItsContent()
        {
            using (var listener = Listen(out var address))
            {
                var served = Answer(listener, 200, new Volume());

                new AgentClient(address).TransferManagement.StartTransferRecordsHash("s1", "sda1", HttpContent.Create(new byte[] { 1, 2, 3 }, "application/octet-stream")).Result.Dispose();

                Assert.Equal("POST", served.Result.Method);
                Assert.Equal(new byte[] { 1, 2, 3 }, served.Result.Content);
            }
        }

        [Fact]
        public void APostRetriedWithAlternateCredentialsSendsItsContentAgain()
        {
            using (var listener = Listen(out var address))
            {
                var served = Task.Run(() => new[] { Answer(listener, 401, new Volume()).Result, Answer(listener, 200, new Volume()).Result });
                var agent = new AgentClient(address) { GetAlternateCredentials = uri => new NetworkCredential("user", "secret") };

                agent.TransferManagement.TransferRecordsHash("s1", "sda1", HttpContent.Create(new byte[] { 1, 2, 3 }, "application/octet-stream")).Dispose();

                Assert.Equal(new byte[] { 1, 2, 3 }, served.Result[1].Content);
            }
        }

        private static HttpListener Listen(out Uri address)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            address = new Uri("http://127.0.0.1:" + port + "/agent/");
            var listener = new HttpListener();
            listener.Prefixes.Add(address.ToString());
            listener.Start();
            return listener;
        }

        private static Task<Received> Answer<T>(HttpListener listener, int status, T reply)
        {
            return Task.Run(() =>
            {
                var context = listener.GetContext();
                var received = new Received
                {
                    Method = context.Request.HttpMethod,
                    Path = context.Request.Url.AbsolutePath,
                    ContentType = context.Request.ContentType,
                };
                var body = new MemoryStream();
                context.Request.InputStream.CopyTo(body);
                received.Content = body.ToArray();
                if (body.Length > 0 && received.ContentType.StartsWith("application/xml", StringComparison.Ordinal))
                {
                    body.Position = 0;
                    received.Body = (Volume)new DataContractSerializer(typeof(Volume)).ReadObject(body);
                }

                context.Response.StatusCode = status;
                context.Response.ContentType = "application/xml; charset=utf-8";
                new DataContractSerializer(typeof(T)).WriteObject(context.Response.OutputStream, reply);
                context.Response.Close();
                return received;
            });
        }
    }
}
