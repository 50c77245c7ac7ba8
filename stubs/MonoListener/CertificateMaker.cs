// Stand-in for the MonoListener HTTP listener library (not served by any registry): runs Mono's makecert tool.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;

namespace MonoListener
{
    public static class CertificateMaker
    {
        /// <summary>
        /// Makes a certificate with makecert's arguments, for example "-r -n CN=name -sv key.pvk cert.cer".
        /// </summary>
        public static void GenerateCertificate(string[] args)
        {
            var keyIndex = Array.IndexOf(args, "-sv");
            var privateKeyPath = keyIndex >= 0 ? args[keyIndex + 1] : null;
            // Mono's TLS refuses a key whose private numbers begin with a zero byte, which makecert
            // gives now and then; such a key is made again (makecert reuses a key file it finds).
            do
            {
                if (privateKeyPath != null)
                {
                    File.Delete(privateKeyPath);
                }

                RunMakecert(args);
            }
            while (privateKeyPath != null && HasLeadingZero(privateKeyPath));
        }

        private static void RunMakecert(string[] args)
        {
            var startInfo = new ProcessStartInfo("makecert", string.Join(" ", args.Select(a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (var process = Process.Start(startInfo))
            {
                var output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new InvalidOperationException("makecert failed: " + output);
                }
            }
        }

        private static bool HasLeadingZero(string privateKeyPath)
        {
            // A PVK file is a 24-byte header and the key blob.
            using (var rsa = new RSACryptoServiceProvider())
            {
                rsa.ImportCspBlob(File.ReadAllBytes(privateKeyPath).Skip(24).ToArray());
                var key = rsa.ExportParameters(true);
                return new[] { key.D, key.DP, key.DQ, key.InverseQ }.Any(number => number[0] == 0);
            }
        }

        /// <summary>
        /// Puts the certificate and its PVK key where Mono's HttpListener looks for the port of an https prefix.
        /// </summary>
        internal static void InstallListenerCertificate(string prefix, string certificatePath, string privateKeyPath)
        {
            if (string.IsNullOrEmpty(certificatePath) || string.IsNullOrEmpty(privateKeyPath))
            {
                return;
            }

            var port = Regex.Match(prefix, @"://[^/]*:(\d+)").Groups[1].Value;
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono", "httplistener");
            Directory.CreateDirectory(folder);
            File.Copy(certificatePath, Path.Combine(folder, port + ".cer"), true);
            File.Copy(privateKeyPath, Path.Combine(folder, port + ".pvk"), true);
        }

        /// <summary>
        /// Takes away the certificate and key that <see cref="InstallListenerCertificate"/> put for the port.
        /// </summary>
        internal static void RemoveListenerCertificate(int port)
        {
            var installed = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono", "httplistener", port.ToString());
            File.Delete(installed + ".cer");
            File.Delete(installed + ".pvk");
        }
    }
}
