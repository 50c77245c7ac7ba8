/*
 * Computes MD5, SHA-256 and CRC32 digests of unmanaged memory. Each call copies length bytes into
 * a managed array and hashes them with a new algorithm object. It then copies the first hashLength
 * bytes of the digest to result. Digest lengths are worked out lazily from each algorithm's
 * HashSize in bits. They are cached in static fields that every instance shares.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

using Replay.Common.Implementation.Hash;
using Crc32 = Force.Crc32.Crc32Algorithm;

namespace Replay.Common.Implementation.HashAlgorithms
{
	public class HashAlgorithmsNet: IHashAlgorithms
	{
		/// <summary>
		/// Zero means not yet computed; concurrent first reads may each compute it, but they store
		/// the same value.
		/// </summary>
		private static uint _md5HashSize;
		private static uint _sha256HashSize;
		private static uint _crc32HashSize;

		public uint MD5HashLength
		{
			get
			{
				if (_md5HashSize == 0)
				{
					using (MD5 md5 = MD5.Create())
					{
						// HashSize is in bits, so MD5 gives 128 / 8 = 16 bytes.
						_md5HashSize = (uint)md5.HashSize / 8;
					}
				}

				return _md5HashSize;
			}
		}

		public uint SHA256HashLength
		{
			get
			{
				if (_sha256HashSize == 0)
				{
					using (SHA256 sha256 = SHA256.Create())
					{
						_sha256HashSize = (uint)sha256.HashSize / 8;
					}
				}

				return _sha256HashSize;
			}
		}

		public uint CRC32HashLength
		{
			get
			{
				if (_crc32HashSize == 0)
				{
					using (Crc32 crc32 = new Crc32())
					{
						_crc32HashSize = (uint)crc32.HashSize / 8;
					}
				}

				return _crc32HashSize;
			}
		}

		public void CalculateMD5Hash(
			IntPtr buffer,
			uint length,
			IntPtr result,
			uint hashLength)
		{
			using (MD5 md5 = MD5.Create())
			{
				MakeHash(md5, buffer, length, result, hashLength);
			}
		}

		public void CalculateSHA256Hash(
			IntPtr buffer,
			uint length,
			IntPtr result,
			uint hashLength)
		{
			using (SHA256 sha256 = SHA256.Create())
			{
				MakeHash(sha256, buffer, length, result, hashLength);
			}
		}

		public void CalculateCRC32Hash(
			IntPtr buffer,
			uint length,
			IntPtr result,
			uint hashLength)
		{
			using (Crc32 crc32 = new Crc32())
			{
				var input = new byte[length];

				Marshal.Copy(buffer, input, 0, (int)length);

				var hash = crc32.ComputeHash(input);

				// The CRC32 digest bytes are reversed before copying: bytes A B C D reach result
				// as D C B A.
				Array.Reverse(hash, 0, hash.Length);

				// hashLength must not exceed the digest length, or Marshal.Copy throws.
				Marshal.Copy(hash, 0, result, (int)hashLength);
			}
		}
		private static void MakeHash(
			HashAlgorithm hashAlgorithm,
			IntPtr buffer,
			uint length,
			IntPtr result,
			uint hashLength)
		{
			var input = new byte[length];

			// length is cast to int here, so it must not exceed int.MaxValue.
			Marshal.Copy(buffer, input, 0, (int)length);

			Marshal.Copy(hashAlgorithm.ComputeHash(input), 0, result, (int)hashLength);
		}
	}
}
