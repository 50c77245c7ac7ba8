using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using Replay.Agent.Client;
using Replay.Common.Contracts.Pairing;
using Replay.ServiceHost.Implementation.Resources;
using WCFClientBase;
using Xunit;

namespace Replay.Tests.Agent
{
    /// <summary>
    /// The agent's API as the backup server calls it: with a local user's password, which the agent
    /// checks through PAM, or with the client certificate that the server paired.
    /// </summary>
    [Collection(nameof(AgentProgramTests))]
    public class AgentAuthenticationTests
    {
        [Fact]
        public void AWrongPasswordIsRefused()
        {
            AgentProgramTests.RunAgent(AgentProgramTests.SigInt, (address, registry) =>
            {
                var client = Client(address);
                client.UseSpecificCredentials(new NetworkCredential("nobody", "wrong password"));

                var error = Assert.Throws<ClientServerErrorException>(() => client.AgentPairManagement.VerifyConnect());
                Assert.Equal(ServiceHostImplementationLocalization.InvalidUsernameOrPasswordExceptionString, error.ServerError.Message);
            });
        }

        /// <summary>
        /// A request that the listener fails to hand out, here one with an empty Basic
        /// authorization, leaves the agent answering the next.
        /// </summary>
        [Fact]
        public void ARequestThatFailsToBeAcceptedLeavesTheAgentAnswering()
        {
            AgentProgramTests.RunAgent(AgentProgramTests.SigInt, (address, registry) =>
            {
                var request = (HttpWebRequest)WebRequest.Create(address);
                request.Headers["Authorization"] = "Basic";
                request.Timeout = 5000;
                request.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => true;
                try
                {
                    request.GetResponse().Dispose();
                }
                catch (WebException)
                {
                }

                var client = new AgentClient(address) { TimeoutSettings = new ClientTimeoutSettings { ConnectionTimeout = TimeSpan.FromSeconds(30), ReadWriteTimeout = TimeSpan.FromSeconds(30) } };
                Assert.NotEqual(Guid.Empty, client.ApplicationIdManagement.GetId());
            });
        }

        [Fact]
        public void APairedServerIsLetInByItsCertificateUntilThePairingIsRemoved()
        {
            // The server is paired by a local user of an allowed group.
            var user = "pair" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var credential = new NetworkCredential(user, Guid.NewGuid().ToString("N"));
            var folder = Path.Combine(Path.GetTempPath(), user);
            Directory.CreateDirectory(folder);
            Run("useradd", "-M -G sudo " + user);
            try
            {
                Run("chpasswd", string.Empty, user + ":" + credential.Password);
                var pfx = MakeCertificate(folder);
                var certificate = new X509Certificate2(pfx, string.Empty);
                AgentProgramTests.RunAgent(AgentProgramTests.SigInt, (address, registry) =>
                {
                    var administrator = Client(address);
                    administrator.UseSpecificCredentials(credential);
                    administrator.AgentPairManagement.Pair(new AgentPairingSettings
                    {
                        CoreName = "backup server",
                        CoreClientCertificateThumbprint = certificate.Thumbprint,
                        SerializedClientCertificate = Convert.ToBase64String(File.ReadAllBytes(pfx))
                    });
                    Assert.Equal(certificate.Thumbprint, administrator.AgentPairManagement.GetPairingSettings().CoreClientCertificateThumbprint);

                    var server = Client(address);
                    server.AddClientCertificate(certificate);
                    Assert.NotNull(server.AgentSettingsManagement.GetAgentSettings());

                    administrator.AgentPairManagement.RemovePairing();
                    Assert.Throws<HttpUnauthorizedRequestException>(() => server.AgentSettingsManagement.GetAgentSettings());
                });
            }
            finally
            {
                Run("userdel", user);
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// The agent makes its own certificate at the first pairing, which takes a while.
        /// </summary>
        private static AgentClient Client(Uri address)
        {
            return new AgentClient(address) { TimeoutSettings = new ClientTimeoutSettings { ConnectionTimeout = TimeSpan.FromMinutes(3), ReadWriteTimeout = TimeSpan.FromMinutes(3) } };
        }

        /// <summary>
        /// A self-signed certificate and its key in a PKCS#12 file with an empty password, in the
        /// older encryption that Mono reads.
        /// </summary>
        private static string MakeCertificate(string folder)
        {
            var key = Path.Combine(folder, "server.key");
            var certificate = Path.Combine(folder, "server.crt");
            var pfx = Path.Combine(folder, "server.pfx");
            Run("openssl", "req -x509 -newkey rsa:2048 -nodes -subj /CN=backup-server -days 1 -keyout " + key + " -out " + certificate);
            Run("openssl", "pkcs12 -export -in " + certificate + " -inkey " + key + " -out " + pfx + " -passout pass: -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1");
            return pfx;
        }

        private static void Run(string program, string arguments, string input = "")
        {
            var start = new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardInput = true };
            using (var process = Process.Start(start))
            {
                process.StandardInput.Write(input);
                process.StandardInput.Close();
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
            }
        }
    }
}
