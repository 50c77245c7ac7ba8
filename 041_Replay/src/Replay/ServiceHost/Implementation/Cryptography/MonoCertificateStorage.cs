using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace Replay.ServiceHost.Implementation.Cryptography
{
    /// <summary>
    /// Makes self-signed certificates and keeps each certificate that has a private key as a
    /// PKCS#12 file, since Mono's certificate stores give certificates back without their keys.
    /// </summary>
    public class MonoCertificateStorage
    {
        private static readonly byte[] Sha256WithRsaOid = { 0x2A, 0x86, 0x48, 0x86, 0xF7, 0x0D, 0x01, 0x01, 0x0B };
        private static readonly byte[] RsaEncryptionOid = { 0x2A, 0x86, 0x48, 0x86, 0xF7, 0x0D, 0x01, 0x01, 0x01 };
        private static readonly byte[] CommonNameOid = { 0x55, 0x04, 0x03 };
        private static readonly byte[] OrganizationalUnitOid = { 0x55, 0x04, 0x0B };

        private const X509KeyStorageFlags KeyStorageFlags = X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet;

        /// <summary>
        /// Folder of the kept certificates, one "thumbprint.pfx" file each.
        /// </summary>
        public static string StorageFolder =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono", "certificate-keys");

        /// <summary>
        /// Makes a self-signed certificate for the common name, with the certificate name as its
        /// organizational unit, and keeps it with its private key; the caller adds it to the store.
        /// </summary>
        public X509Certificate2 GenerateSelfSignedCertificate(X509Store store, int keyBitLength, string certificateName, string commonName, DateTime validFrom, DateTime validTo)
        {
            // Mono's native key import refuses a key whose exported values have a leading zero
            // byte, and the copy then has no private key: such a key is made again.
            while (true)
            {
                using (var rsa = new RSACryptoServiceProvider(keyBitLength))
                {
                    var parameters = rsa.ExportParameters(false);
                    var name = Der(0x30,
                        Der(0x31, Der(0x30, Der(0x06, CommonNameOid), Der(0x0C, Encoding.UTF8.GetBytes(commonName)))),
                        Der(0x31, Der(0x30, Der(0x06, OrganizationalUnitOid), Der(0x0C, Encoding.UTF8.GetBytes(certificateName)))));
                    var algorithm = Der(0x30, Der(0x06, Sha256WithRsaOid), Der(0x05));
                    var serial = Guid.NewGuid().ToByteArray();
                    serial[0] &= 0x7F;
                    var toBeSigned = Der(0x30,
                        Der(0xA0, Der(0x02, new byte[] { 2 })),
                        Der(0x02, serial),
                        algorithm,
                        name,
                        Der(0x30, Time(validFrom), Time(validTo)),
                        name,
                        Der(0x30,
                            Der(0x30, Der(0x06, RsaEncryptionOid), Der(0x05)),
                            Der(0x03, new byte[] { 0 }, Der(0x30, Integer(parameters.Modulus), Integer(parameters.Exponent)))));
                    var signature = rsa.SignData(toBeSigned, CryptoConfig.MapNameToOID("SHA256"));
                    var certificate = new X509Certificate2(Der(0x30, toBeSigned, algorithm, Der(0x03, new byte[] { 0 }, signature))).CopyWithPrivateKey(rsa);
                    if (!certificate.HasPrivateKey)
                    {
                        continue;
                    }

                    // Read back from the kept file, so the key outlives this method's key container.
                    Keep(certificate);
                    return Load(certificate.Thumbprint);
                }
            }
        }

        /// <summary>
        /// Reads a kept certificate with its private key; throws when none is kept for the thumbprint.
        /// </summary>
        public X509Certificate2 Load(string thumbprint)
        {
            return new X509Certificate2(GetPath(thumbprint), (string)null, KeyStorageFlags);
        }

        /// <summary>
        /// Keeps a certificate that has a private key; others are left alone.
        /// </summary>
        public void Keep(X509Certificate2 certificate)
        {
            if (certificate.HasPrivateKey)
            {
                Directory.CreateDirectory(StorageFolder);
                File.WriteAllBytes(GetPath(certificate.Thumbprint), certificate.Export(X509ContentType.Pfx, string.Empty));
            }
        }

        public void Forget(string thumbprint)
        {
            File.Delete(GetPath(thumbprint));
        }

        private static string GetPath(string thumbprint)
        {
            return Path.Combine(StorageFolder, thumbprint.ToUpperInvariant() + ".pfx");
        }

        private static byte[] Integer(byte[] unsignedBigEndian)
        {
            return Der(0x02, (unsignedBigEndian[0] & 0x80) != 0 ? new byte[] { 0 } : new byte[0], unsignedBigEndian);
        }

        private static byte[] Time(DateTime time)
        {
            var utc = time.ToUniversalTime();
            return utc.Year < 2050
                ? Der(0x17, Encoding.ASCII.GetBytes(utc.ToString("yyMMddHHmmss", CultureInfo.InvariantCulture) + "Z"))
                : Der(0x18, Encoding.ASCII.GetBytes(utc.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture) + "Z"));
        }

        /// <summary>
        /// One DER element: the tag, the length of the joined contents, then the contents.
        /// </summary>
        private static byte[] Der(byte tag, params byte[][] contents)
        {
            var content = contents.SelectMany(c => c).ToArray();
            var length = new List<byte>();
            if (content.Length < 0x80)
            {
                length.Add((byte)content.Length);
            }
            else
            {
                for (var remaining = content.Length; remaining > 0; remaining >>= 8)
                {
                    length.Insert(0, (byte)remaining);
                }

                length.Insert(0, (byte)(0x80 | length.Count));
            }

            return new[] { tag }.Concat(length).Concat(content).ToArray();
        }
    }
}
