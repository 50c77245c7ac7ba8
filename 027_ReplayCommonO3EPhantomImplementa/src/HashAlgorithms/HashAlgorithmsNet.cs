namespace Replay.Common.O3E.Phantom.Implementation.HashAlgorithms
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security.Cryptography;
    using Crc32 = Force.Crc32.Crc32Algorithm;

    /// <summary>
    /// Hash algorithms implemented using .NET libraries.
    /// </summary>
    public static class HashAlgorithmsNet
    {
        /// <summary>
        /// Each cached size stays zero until its property is first read, and zero means "not yet
        /// computed". Threads racing here only store the same value twice.
        /// </summary>
        private static uint _md5HashSize;
        private static uint _sha256HashSize;
        private static uint _crc32HashSize;

        /// <summary>
        /// Gets the length of the MD5 hash in bytes.
        /// </summary>
        /// <value>The length of the MD5 hash in bytes.</value>
        public static uint MD5HashLength
        {
            get
            {
                if (_md5HashSize == 0)
                {
                    using (MD5 md5 = MD5.Create())
                    {
                        // HashSize is in bits. MD5 gives 128 bits, so this is 128 / 8 = 16 bytes.
                        _md5HashSize = (uint)md5.HashSize / 8;
                    }
                }
                return _md5HashSize;
            }
        }

        /// <summary>
        /// Gets the length of the sha256 hash in bytes.
        /// </summary>
        /// <value>The length of the sha256 hash in bytes.</value>
        public static uint Sha256HashLength
        {
            get
            {
                if (_sha256HashSize == 0)
                {
                    using (SHA256 sha256 = SHA256.Create())
                    {
                        // SHA-256 gives 256 bits, so 256 / 8 = 32 bytes.
                        _sha256HashSize = (uint)sha256.HashSize / 8;
                    }
                }
                return _sha256HashSize;
            }
        }

        /// <summary>
        /// Gets the length of the crc32 hash in bytes.
        /// </summary>
        /// <value>The length of the crc32 hash in bytes.</value>
        public static uint Crc32HashLength
        {
            get
            {
                if (_crc32HashSize == 0)
                {
                    using (Crc32 crc32 = new Crc32())
                    {
                        // HashSize is in bits, so it is divided by 8 to give bytes, as for the
                        // other algorithms.
                        _crc32HashSize = (uint)crc32.HashSize / 8;
                    }
                }
                return _crc32HashSize;
            }
        }

        /// <summary>
        /// Calculates md5 hash.
        /// </summary>
        /// <param name="buffer">Data.</param>
        /// <param name="length">Length.</param>
        /// <param name="result">Where to save result.</param>
        /// <param name="hashLength">Hash length.</param>
        public static void CalculateMD5Hash(IntPtr buffer, uint length, IntPtr result, uint hashLength)
        {
            using (MD5 md5 = MD5.Create())
            {
                MakeHash(md5, buffer, length, result, hashLength);
            }
        }

        /// <summary>
        /// Calculates sha256 hash.
        /// </summary>
        /// <param name="buffer">Data.</param>
        /// <param name="length">Length.</param>
        /// <param name="result">Where to save result.</param>
        /// <param name="hashLength">Hash length.</param>
        public static void CalculateSha256Hash(IntPtr buffer, uint length, IntPtr result, uint hashLength)
        {
            using (SHA256 hashAlgorithm = SHA256.Create())
            {
                MakeHash(hashAlgorithm, buffer, length, result, hashLength);
            }
        }

        /// <summary>
        /// Calculates crc32 hash.
        /// </summary>
        /// <param name="buffer">Data.</param>
        /// <param name="length">Length.</param>
        /// <param name="result">Where to save result.</param>
        /// <param name="hashLength">Hash length.</param>
        public static void CalculateCrc32Hash(IntPtr buffer, uint length, IntPtr result, uint hashLength)
        {
            using (var hashAlgorithm = new Crc32())
            {
                // The whole input is copied into a managed array, so length must fit in an int for
                // Marshal.Copy.
                byte[] bytes = new byte[length];
                Marshal.Copy(buffer, bytes, 0, (int)length);
                byte[] hash = hashAlgorithm.ComputeHash(bytes);
                Array.Reverse(hash, 0, hash.Length); // there is incorrect byte order in hash.
                // Copies the leading hashLength bytes of the reversed hash. result must hold that
                // many bytes, and hashLength must not exceed the hash size.
                Marshal.Copy(hash, 0, result, (int)hashLength);
            }
        }

        /// <summary>
        /// Shared by MD5 and SHA-256. ComputeHash needs a managed byte array, so the native buffer
        /// is copied in first.
        /// </summary>
        private static void MakeHash(HashAlgorithm hashAlgorithm, IntPtr buffer, uint length, IntPtr result, uint hashLength)
        {
            byte[] bufferBytes = new byte[length];
            Marshal.Copy(buffer, bufferBytes, 0, (int)length);
            // A hashLength smaller than the hash keeps only its leading bytes. A larger one makes
            // Marshal.Copy throw.
            Marshal.Copy(hashAlgorithm.ComputeHash(bufferBytes), 0, result, (int)hashLength);
        }
    }
}
