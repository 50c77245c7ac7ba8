// Stand-in for the MonoListener HTTP listener library (not served by any registry): runs Mono's makecert tool.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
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
    }
}
