/*
 * Password-based Rijndael encryption helpers. Encrypt draws a fresh random 32-byte salt, derives
 * the key and IV from the pass with PBKDF2 at 3072 iterations, encrypts with PKCS7 padding, and
 * returns Base64 of the ciphertext followed by the salt. Decrypt splits that layout back apart, so
 * both methods must keep the same salt size, iteration count and key-then-IV derivation order.
 * Failures throw to the caller, and Encryptor's Try methods catch them. GenerateHash is separate:
 * it takes an MD5 of the SHA-256 digest of the key and encodes it as Base32.
 */
using System.IO;
using System.Security.Cryptography;

namespace Replay.Common.Contracts.Encryption
{
    public static class EncryptionActions
    {
        /// <summary>
        /// Generates the hash.
        /// </summary>
        /// <param name="key">The key.</param>
        public static string GenerateHash(byte[] key)
        {
            using (var sha = new SHA256Managed())
            {
                byte[] sha256Digest = sha.ComputeHash(key);

                using (var md5 = new MD5CryptoServiceProvider())
                {
                    // The 32-byte SHA-256 digest is hashed again into a 16-byte MD5 digest before
                    // Base32 encoding.
                    return Base32.ToBase32String(md5.ComputeHash(sha256Digest));
                }
            }
        }

        /// <summary>
        /// Encrypts the specified data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="pass">The pass.</param>
        public static string Encrypt(byte[] data, string pass)
        {
            using (var cryptography = new RijndaelManaged())
            {
                cryptography.Padding = PaddingMode.PKCS7;
                var salt = new byte[32];
                new RNGCryptoServiceProvider().GetBytes(salt);
                using (var keyDerivation = new Rfc2898DeriveBytes(pass, salt, 3072))
                {
                    // With the default 256-bit key and 128-bit block, the key takes the first 32
                    // derived bytes and the IV takes the next 16.
                    cryptography.Key = keyDerivation.GetBytes(cryptography.KeySize / 8);
                    cryptography.IV = keyDerivation.GetBytes(cryptography.BlockSize / 8);

                    using (var memoryStream = new MemoryStream())
                    {
                        byte[] result;
                        using (var stream = new MemoryStream(data))
                        {
                            ICryptoTransform transform = cryptography.CreateEncryptor();
                            using (var cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write))
                            {
                                stream.CopyTo(cryptoStream);
                                // Writes the padded last block, without which the buffer would
                                // lack the final block. Length is read inside this using because
                                // disposing the CryptoStream also closes memoryStream, after which
                                // Length throws.
                                cryptoStream.FlushFinalBlock();
                                memoryStream.Flush();
                                // For example, 5 data bytes pad to one 16-byte block, so result is
                                // 48 bytes with the salt at offset 16, which gives 64 Base64
                                // characters.
                                result = new byte[memoryStream.Length + salt.Length];
                                memoryStream.ToArray().CopyTo(result, 0);
                                salt.CopyTo(result, memoryStream.Length);
                            }
                        }

                        return System.Convert.ToBase64String(result);
                    }
                }
            }
        }

        /// <summary>
        /// Decrypts the specified data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="pass">The pass.</param>
        public static byte[] Decrypt(string data, string pass)
        {
            byte[] encryptedDataWithSalt = System.Convert.FromBase64String(data);

            var salt = new byte[32];
            // Input shorter than 32 bytes gives a negative length here and throws.
            var encryptedData = new byte[encryptedDataWithSalt.Length - salt.Length];

            System.Array.Copy(encryptedDataWithSalt, encryptedData.Length, salt, 0, salt.Length);
            System.Array.Copy(encryptedDataWithSalt, 0, encryptedData, 0, encryptedData.Length);
            
            using (var cryptography = new RijndaelManaged())
            {
                cryptography.Padding = PaddingMode.PKCS7;
                using (var keyDerivation = new Rfc2898DeriveBytes(pass, salt, 3072))
                {
                    cryptography.Key = keyDerivation.GetBytes(cryptography.KeySize / 8);
                    cryptography.IV = keyDerivation.GetBytes(cryptography.BlockSize / 8);

                    using (var memoryStream = new MemoryStream())
                    {
                        using (var stream = new MemoryStream(encryptedData))
                        {
                            ICryptoTransform transform = cryptography.CreateDecryptor();
                            using (var cryptoStream = new CryptoStream(stream, transform, CryptoStreamMode.Read))
                            {
                                cryptoStream.CopyTo(memoryStream);
                            }
                        }

                        return memoryStream.ToArray();
                    }
                }
            }
        }
    }
}
