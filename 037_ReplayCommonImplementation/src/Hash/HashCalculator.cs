namespace Replay.Common.Implementation.Hash
{
    using System.Globalization;
    using System.Security.Cryptography;
    using Replay.Common.Contracts.Hash;
    using System.IO;
    using System.Text;

    /// <summary>
    /// Hash calculator.
    /// </summary>
    public class HashCalculator : IHashCalculator
    {
        /// <summary>
        /// Gets a value indicating the length of the hash value.
        /// </summary>
        public uint HashBufferLength => 16;

        /// <summary>
        /// Computes the hash string for a stream.
        /// </summary>
        /// <returns>The string representing the calculated hash.</returns>
        /// <param name="stream">Stream.</param>
        public string ComputeHashStringForStream(Stream stream)
        {
            // Hashes from the stream's current position, unlike ComputeHashForStream. The result
            // is two lowercase hex digits per byte, giving 32 characters for the 16-byte digest.
            using (var md5 = MD5.Create())
            {
                StringBuilder sb = new StringBuilder();
                foreach (var b in md5.ComputeHash(stream))
                {
                    sb.Append(b.ToString("x2", CultureInfo.InvariantCulture));
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Computes the hash for a stream.
        /// </summary>
        /// <returns>A safe array of bytes containing the calculated hash.</returns>
        /// <param name="stream">Stream.</param>
        public byte[] ComputeHashForStream(Stream stream)
        {
            using (var md5 = MD5.Create())
            {
                // Rewinding makes the hash cover the whole stream whatever its position. This
                // requires a seekable stream.
                stream.Seek(0, SeekOrigin.Begin);
                return md5.ComputeHash(stream);
            }
        }

        /// <summary>
        /// Computes the hash for a file.
        /// </summary>
        /// <returns>A string containing the calculated hash.</returns>
        /// <param name="path">Path.</param>
        public string ComputeHashForFile(string path)
        {
            // A freshly opened file starts at position 0, so the whole file is hashed.
            using (var fileStream = System.IO.File.OpenRead(path))
            {
                return this.ComputeHashStringForStream(fileStream);
            }
        }

        /// <returns>An array of bytes containing the calculated hash.</returns>
        /// <param name="buffer">An array of bytes to calculate the hash value for.</param>
        /// <param name="offset">The buffer offset at which to start calculating the value.</param>
        /// <param name="length">The size of the bytes to calculate the hash value for.</param>
        public byte[] ComputeHashForBuffer(byte[] buffer, uint offset, uint length)
        {
            using (var md5 = MD5.Create())
            {
                // Offset and length are cast to int, so each must not exceed int.MaxValue and must
                // lie within the buffer.
                return md5.ComputeHash(buffer, (int)offset, (int)length);
            }
        }
    }
}
