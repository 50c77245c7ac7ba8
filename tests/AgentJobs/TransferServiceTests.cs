using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using Castle.DynamicProxy;
using Replay.Agent.Contracts.Rollback;
using Replay.Agent.Contracts.Transfer;
using Replay.Agent.Implementation.Transfer;
using Replay.Common.Containers.Implementation.Buffers;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Transfer;
using Replay.Common.Implementation.Authentication;
using Replay.Common.Implementation.Hash;
using Replay.Common.Implementation.Storage;
using Replay.Common.Ioc;
using Replay.ServiceHost.Contracts.Certificates;
using Replay.ServiceHost.Contracts.Configuration;
using Replay.ServiceHost.Implementation.Certificates;
using Replay.ServiceHost.Implementation.Configuration;
using Replay.ServiceHost.Implementation.Cryptography;
using Xunit;

namespace Replay.Tests.AgentJobs
{
    public class TransferServiceTests
    {
        [Fact]
        public void OneSessionIsActiveAtATimeUntilItIsDeleted()
        {
            using (var agent = new AgentDomain())
            {
                agent.Run(() =>
                {
                    // The agent's components, with the storage service that the agent registers when it starts.
                    var container = Container.Current;
                    container.RegisterComponentInstance("storageService", typeof(IStorageService), container.Resolve<IStorageServiceFactory>().Create(true));
                    var configuration = container.Resolve<IConfigurationService>();
                    var sessions = new SessionFactory();
                    var service = new TransferService(sessions, container.Resolve<ICommonMetadataService>(), configuration)
                    {
                        RollbackService = container.Resolve<IRollbackService>(),
                    };

                    try
                    {
                        var first = service.TakeSnapshot("agent1", IPAddress.Loopback, new TakeSnapshotRequest());
                        Assert.True(service.IsTransferring);
                        var refused = Assert.Throws<TransferAlreadyActiveException>(() => service.TakeSnapshot("agent1", IPAddress.Loopback, new TakeSnapshotRequest()));
                        Assert.Equal(first.SnapshotSetId.ToString(), refused.Id);
                        Assert.Same(first, service.FindTransferSession(first.SnapshotSetId));
                        Assert.Throws<InvalidTransferIdException>(() => service.FindTransferSession(Guid.NewGuid()));

                        // Deleting another id leaves the active session alone.
                        Assert.Throws<InvalidTransferIdException>(() => service.Delete(Guid.NewGuid(), true));
                        Assert.Same(first, service.FindTransferSession(first.SnapshotSetId));
                        Assert.Empty(sessions.Calls[first]);

                        service.Delete(first.SnapshotSetId, true);
                        Assert.Equal(new[] { "Cancel", "Delete(True)", "Dispose" }, sessions.Calls[first]);
                        Assert.False(service.IsTransferring);
                        Assert.Throws<InvalidTransferIdException>(() => service.FindTransferSession(first.SnapshotSetId));

                        var second = service.TakeSnapshot("agent1", IPAddress.Loopback, new TakeSnapshotRequest());
                        Assert.NotEqual(first.SnapshotSetId, second.SnapshotSetId);
                    }
                    finally
                    {
                        ForgetServerCertificate(configuration);
                    }
                });
            }
        }

        /// <summary>
        /// A verified read that is handed a generated header, as a swap volume's is, sends that
        /// header with its hash instead of reading the volume.
        /// </summary>
        [Fact]
        public void AVerifiedReadSendsTheHeaderThatItIsGiven()
        {
            var header = Enumerable.Range(0, 8192).Select(i => (byte)i).ToArray();
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                var sender = new TcpClient();
                sender.Connect((IPEndPoint)listener.LocalEndpoint);
                using (var receiver = listener.AcceptTcpClient())
                using (var channel = new TransferDataChannelWithVerification(sender, new HashCalculator(), null))
                {
                    receiver.ReceiveTimeout = 10000;
                    var volume = Fake.Of<IVolume>(invocation => throw new IOException("the swap area is not read"));
                    channel.SendVolumeDataResponse(volume, new TransferDataIORequest { BlockOffset = 0, BlockLength = 1 }, 1 << 20, new AdHocBuffer<byte>(header));

                    var stream = receiver.GetStream();
                    Func<int, byte[]> read = length =>
                    {
                        var bytes = new byte[length];
                        for (var offset = 0; offset < length;)
                        {
                            offset += stream.Read(bytes, offset, length - offset);
                        }

                        return bytes;
                    };
                    Assert.Equal(1, read(1)[0]);
                    Assert.Equal(8192, BitConverter.ToInt32(read(4), 0));
                    Assert.Equal(new HashCalculator().ComputeHashForBuffer(header, 0, 8192), read(BitConverter.ToInt32(read(4), 0)));
                    Assert.Equal(header, read(8192));
                }
            }
            finally
            {
                listener.Stop();
            }
        }

        /// <summary>
        /// The machine's metadata that a snapshot reads makes the agent's server certificate.
        /// </summary>
        internal static void ForgetServerCertificate(IConfigurationService configuration)
        {
            CertificateConfiguration certificates;
            if (!configuration.TryReadSingleSetting(CertificateService.CertificateConfigurationName, out certificates)
                || string.IsNullOrEmpty(certificates.LocalServerThumbprint))
            {
                return;
            }

            using (var store = new X509Store(StoreName.My, StoreLocation.CurrentUser))
            {
                store.Open(OpenFlags.ReadWrite);
                store.RemoveRange(store.Certificates.Find(X509FindType.FindByThumbprint, certificates.LocalServerThumbprint, false));
            }

            new MonoCertificateStorage().Forget(certificates.LocalServerThumbprint);
        }

        /// <summary>
        /// A data connection's request with a wrong response leaves the nonce counter where it was:
        /// an accepted request replayed is still refused, and the client's next one passes.
        /// </summary>
        [Fact]
        public void ARequestWithAWrongResponseDoesNotMoveTheNonceCounter()
        {
            var server = new DigestAuthenticatorServer("realm", "user", "secret");
            var client = new DigestAuthenticatorClient("user", "secret");
            string realm, nonce, opaque;
            server.GenerateChallenge(out realm, out nonce, out opaque);
            client.Initialize(nonce, realm, opaque);
            var body = new byte[] { 1, 2, 3 };
            Func<int, string, bool> send = (counter, response) => server.AuthenticateRequest(
                "user", nonce, opaque, client.ClientNonce, counter, response, body, 0, body.Length);

            Assert.True(send(1, client.GenerateResponse(1, body, 0, body.Length)));
            Assert.False(send(int.MaxValue, "wrong"));
            Assert.False(send(1, client.GenerateResponse(1, body, 0, body.Length)));
            Assert.True(send(2, client.GenerateResponse(2, body, 0, body.Length)));
        }

        /// <summary>
        /// Starts sessions that take no snapshot and record what is done to them.
        /// </summary>
        private sealed class SessionFactory : ITransferSessionFactory
        {
            public readonly Dictionary<ITransferSessionBase, List<string>> Calls = new Dictionary<ITransferSessionBase, List<string>>();

            public ITransferSessionBase StartTransferSession(string agentHostName, IPAddress coreIPAddress, TakeSnapshotRequest request, CancellationToken cancellationToken, AgentTransferSettings transferSettings)
            {
                var session = new Session();
                var proxy = new ProxyGenerator().CreateInterfaceProxyWithoutTarget<ITransferSessionBase>(session);
                Calls.Add(proxy, session.Calls);
                return proxy;
            }
        }

        private sealed class Session : IInterceptor
        {
            public readonly List<string> Calls = new List<string>();
            private readonly Guid _snapshotSetId = Guid.NewGuid();

            public void Intercept(IInvocation invocation)
            {
                var name = invocation.Method.Name;
                var type = invocation.Method.ReturnType;
                if (name == "get_SnapshotSetId")
                {
                    invocation.ReturnValue = _snapshotSetId;
                }
                else if (type != typeof(void))
                {
                    invocation.ReturnValue = type.IsValueType ? Activator.CreateInstance(type) : null;
                }
                else if (!name.StartsWith("add_", StringComparison.Ordinal))
                {
                    Calls.Add(invocation.Arguments.Length == 0 ? name : name + "(" + string.Join(",", invocation.Arguments) + ")");
                }
            }
        }
    }
}
