using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using Cloud.Common.Communication.Wcf.Draas;
using Cloud.Common.Contracts.DRaaSPlugin;
using Cloud.DRaaS.Common.Contracts.ClientIdentification;
using Cloud.DRaaS.Common.Contracts.Nas;
using Cloud.DRaaS.Common.StorageService.Client;
using Cloud.DRaaS.Common.StorageService.Common;
using Cloud.DRaaS.StorageService;
using Replay.Agent.Contracts.ShadowCopy;
using Replay.Agent.Contracts.Transfer;
using Replay.Agent.Implementation.Transfer;
using Replay.Agent.Implementation.Transfer.Cloud;
using Replay.Common.Containers.Implementation.Collections;
using Replay.Common.Containers.Implementation.Memory;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.ShadowCopy;
using Replay.Common.Contracts.Storage;
using Replay.Common.Ioc;
using Replay.ServiceHost.Contracts.Configuration;
using Replay.ServiceHost.Implementation.Cryptography;
using Xunit;

namespace Replay.Tests.AgentJobs
{
    [Collection(SnapshotTests.LoopVolumes)]
    public class CloudTransferTests
    {
        private const int Size = 16 << 20;

        /// <summary>
        /// The agent sends the snapshot of a loop volume to the cloud storage service with the
        /// client certificate that it is given; the file read back from the service holds the
        /// volume's file.
        /// </summary>
        [Fact]
        public void TheCloudBackupOfALoopVolumeReadsBackTheSame()
        {
            var content = Enumerable.Range(0, 100000).Select(i => (byte)(i * 7 % 251)).ToArray();
            SnapshotTests.OnLoopVolume((folder, mount) =>
            {
                File.WriteAllBytes(Path.Combine(mount, "file.bin"), content);
                SnapshotTests.Shell("sync");
                var certificates = MakeClientCertificate(folder);
                var trusted = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono", "new-certs", "Trust");
                var trustedBefore = Directory.Exists(trusted) ? Directory.GetFiles(trusted) : new string[0];
                var service = new CloudStorageService(Path.Combine(folder, "cloud"));
                try
                {
                    // The client certificate's root and the service's certificate are trusted here,
                    // as a machine that backs up to that cloud trusts them.
                    AddCertificate(StoreName.Root, StoreLocation.LocalMachine, certificates[1]);
                    service.Start();
                    SnapshotTests.Shell("cert-sync --quiet --user " + service.CertificatePath);
                    using (var agent = new AgentDomain(SnapshotTests.LoopVolumesSupported))
                    {
                        agent.SetData("mount", mount);
                        agent.SetData("address", "https://127.0.0.1:" + service.Port + "/storage");
                        agent.SetData("thumbprint", certificates[0].Thumbprint);
                        agent.SetData("pfx", File.ReadAllBytes(Path.Combine(folder, "agent.pfx")));
                        agent.SetData("image", Path.Combine(folder, "read-back.img"));
                        agent.Run(Transfer);
                    }

                    SnapshotTests.Shell("debugfs -R 'dump /file.bin " + Path.Combine(folder, "file.bin") + "' " + Path.Combine(folder, "read-back.img"));
                    Assert.Equal(content, File.ReadAllBytes(Path.Combine(folder, "file.bin")));
                }
                finally
                {
                    service.Dispose();
                    foreach (var file in Directory.Exists(trusted) ? Directory.GetFiles(trusted).Except(trustedBefore) : new string[0])
                    {
                        File.Delete(file);
                    }

                    if (File.Exists(Path.Combine(folder, "cloud", "service.cer")))
                    {
                        RemoveCertificate(StoreName.Root, StoreLocation.CurrentUser, new X509Certificate2(Path.Combine(folder, "cloud", "service.cer")));
                    }

                    // The agent installs the client certificate and its chain.
                    RemoveCertificate(StoreName.My, StoreLocation.LocalMachine, certificates[0]);
                    RemoveCertificate(StoreName.CertificateAuthority, StoreLocation.LocalMachine, certificates[1]);
                    RemoveCertificate(StoreName.Root, StoreLocation.LocalMachine, certificates[1]);
                    new MonoCertificateStorage().Forget(certificates[0].Thumbprint);
                }
            });
        }

        [Fact]
        public void AConnectionWithoutItsClientCertificateIsRefused()
        {
            var connection = new DRaaSConnectionInfo { Address = "https://127.0.0.1:1/storage", ClientCertificateHash = Guid.NewGuid().ToString("N") };

            var error = Assert.Throws<InvalidOperationException>(() => connection.ValidateOrInstallClientCertificate());
            Assert.Equal("You should use DRaaS client certificate.", error.Message);
        }

        /// <summary>
        /// A cloud file that cannot be made ends the volume's transfer with that error, which the
        /// backup server's polling sees.
        /// </summary>
        [Fact]
        public void ACloudFileThatCannotBeMadeEndsTheTransferWithItsError()
        {
            var volume = new VolumeName(Guid.NewGuid().ToString());
            var volumes = new Dictionary<VolumeName, VolumeInfo> { { volume, new VolumeInfo(volume, Fake.Of<IVolume>(), null) } };
            var connections = Fake.Of<ICloudConnectionFactory>(invocation => invocation.Method.Name == "CreateFile" ? throw new IOException("no room") : null);
            using (var session = new Session(volumes, connections))
            {
                session.ConnectToCloud(new CloudConnectionParameters());
                var transfer = new CloudVolumeTransferParameters();
                transfer.SetBitmap(new SparseBitmap(0));
                session.StartDataTransfer(volume, transfer);
                TransferProgressInfo progress;
                var deadline = DateTime.UtcNow.AddSeconds(10);
                do
                {
                    Thread.Sleep(100);
                    progress = session.GetDataTransferProgress();
                }
                while (progress.Error == null && DateTime.UtcNow < deadline);

                Assert.NotNull(progress.Error);
                Assert.Equal(O3EDirectToTargetTransferStage.Finished, progress.TransferStage);
            }
        }

        private sealed class Session : CloudTransferSession
        {
            public Session(Dictionary<VolumeName, VolumeInfo> volumes, ICloudConnectionFactory connections)
                : base("agent", new TakeSnapshotRequest(), CancellationToken.None, null, Fake.Of<IShadowCopy>(), volumes, null, null, null, null, connections, null)
            {
            }
        }

        /// <summary>
        /// In the agent's domain: the snapshot, the cloud connection and the transfer of the
        /// volume's allocated blocks, as the backup server asks for them, and the file read back.
        /// </summary>
        private static void Transfer()
        {
            var container = Container.Current;
            try
            {
                var volume = SnapshotTests.ProtectedVolume((string)AppDomain.CurrentDomain.GetData("mount"));
                var snapshotSetId = container.Resolve<ITransferService>().TakeSnapshot("agent", IPAddress.Loopback, new TakeSnapshotRequest
                {
                    Id = Guid.NewGuid(),
                    Key = "key",
                    Volumes = new VolumeNameCollection { volume },
                    ShadowCopyType = ShadowCopyType.Full,
                    TransferTimeout = TimeSpan.FromMinutes(5),
                    PerformCloudTransfer = true,
                }).SnapshotSetId.ToString();
                var cloud = container.Resolve<ICloudTransferManagement>();
                try
                {
                    var domain = AppDomain.CurrentDomain;
                    var connection = new DRaaSConnectionInfo { Address = (string)domain.GetData("address"), ClientCertificateHash = (string)domain.GetData("thumbprint"), ClientCertificateData = (byte[])domain.GetData("pfx") };
                    cloud.ConnectToCloud(snapshotSetId, new CloudConnectionParameters { ConnectionInfo = connection });
                    var transferInfo = new CloudVolumeTransferParameters { SnapshotFileName = "agent/volume/" + snapshotSetId, ParallelWrites = 2 };
                    using (var blocks = new MemoryStream())
                    {
                        cloud.GetVolumeAllocatedBlocks(snapshotSetId, volume.UrlEncode(), blocks);
                        blocks.Position = 0;
                        var bitmap = new SparseBitmap(0);
                        bitmap.Load(blocks);
                        transferInfo.SetBitmap(bitmap);
                    }

                    cloud.StartDataTransfer(snapshotSetId, volume.UrlEncode(), transferInfo);
                    TransferProgressInfo progress;
                    do
                    {
                        Thread.Sleep(200);
                        progress = cloud.GetDataTransferProgress(snapshotSetId);
                    }
                    while (progress.Error == null && progress.TransferStage != O3EDirectToTargetTransferStage.Finished);

                    Assert.Null(progress.Error);

                    // Read back as a restore reads it, in this domain: the storage client sets the
                    // certificate check of its whole domain.
                    var memoryAllocator = new MemoryAllocator();
                    var clientId = new ClientId { Id = "reader" };
                    var client = new StorageServiceClient(new RequestResponseStreamComposer(new DataStreamDeduplicator(memoryAllocator), memoryAllocator), new StorageServiceCommunicationClientMono(connection.Address, clientId), memoryAllocator, clientId);
                    var handle = client.OpenFileForReading(transferInfo.SnapshotFileName, (IEncryptionKey)null);
                    File.WriteAllBytes((string)domain.GetData("image"), client.ReadFile(handle, 0, Size));
                    client.CloseFile(handle);
                }
                finally
                {
                    cloud.DeleteSnapshot(snapshotSetId, new DeleteSnapshotRequest { Success = true });
                }
            }
            finally
            {
                TransferServiceTests.ForgetServerCertificate(container.Resolve<IConfigurationService>());
            }
        }

        /// <summary>
        /// A root and a client certificate that it signs, and agent.pfx: the client certificate, its
        /// key and the root, with an empty password, in the older encryption that Mono reads.
        /// </summary>
        private static X509Certificate2[] MakeClientCertificate(string folder)
        {
            SnapshotTests.Shell("cd " + folder
                + " && openssl req -x509 -newkey rsa:2048 -nodes -subj /CN=cloud-root -days 1 -keyout root.key -out root.pem -addext basicConstraints=critical,CA:TRUE -addext keyUsage=critical,keyCertSign"
                + " && openssl req -newkey rsa:2048 -nodes -subj /CN=agent -keyout agent.key -out agent.csr"
                + " && openssl x509 -req -in agent.csr -CA root.pem -CAkey root.key -CAcreateserial -days 1 -out agent.pem"
                + " && openssl pkcs12 -export -in agent.pem -inkey agent.key -certfile root.pem -out agent.pfx -passout pass: -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1");
            return new[] { new X509Certificate2(Path.Combine(folder, "agent.pem")), new X509Certificate2(Path.Combine(folder, "root.pem")) };
        }

        private static void AddCertificate(StoreName name, StoreLocation location, X509Certificate2 certificate)
        {
            using (var store = new X509Store(name, location))
            {
                store.Open(OpenFlags.ReadWrite);
                store.Add(certificate);
            }
        }

        private static void RemoveCertificate(StoreName name, StoreLocation location, X509Certificate2 certificate)
        {
            using (var store = new X509Store(name, location))
            {
                store.Open(OpenFlags.ReadWrite);
                store.RemoveRange(store.Certificates.Find(X509FindType.FindByThumbprint, certificate.Thumbprint, false));
            }
        }
    }
}
