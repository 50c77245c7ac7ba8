/*
 * A static facade that forwards hash lengths and MD5, SHA-256 and CRC32 calculations over
 * unmanaged buffers to one IHashAlgorithms instance. The static constructor resolves a factory
 * from the IoC container and creates that instance before any member is used. Init can later
 * replace it for all callers with one built by another factory.
 */
using System;

using Replay.Common.Ioc;

namespace Replay.Common.Implementation.HashAlgorithms
{
	public static class HashAlgorithms
	{
		private static IHashAlgorithms _hashAlgorithms;

		static HashAlgorithms()
		{
			Init(Container.Current.Resolve<IHashAlgorithmsFactory>());
		}

		public static uint MD5HashLength
		{
			get
			{
				return _hashAlgorithms.MD5HashLength;
			}
		}

		public static uint SHA256HashLength
		{
			get
			{
				return _hashAlgorithms.SHA256HashLength;
			}
		}

		public static uint Crc32HashLength
		{
			get
			{
				return _hashAlgorithms.CRC32HashLength;
			}
		}

		public static void Init(IHashAlgorithmsFactory factory)
		{
			_hashAlgorithms = factory.Create();
		}

		/// <summary>
		/// Arguments pass through unchanged, so buffer and result must satisfy whatever the
		/// underlying implementation expects.
		/// </summary>
		public static void CalculateMD5Hash(
			IntPtr buffer,
			uint length,
			IntPtr result,
			uint hashLength)
		{
			_hashAlgorithms.CalculateMD5Hash(buffer, length, result, hashLength);
		}

		public static void CalculateSHA256Hash(
			IntPtr buffer,
			uint length,
			IntPtr result,
			uint hashLength)
		{
			_hashAlgorithms.CalculateSHA256Hash(buffer, length, result, hashLength);
		}

		public static void CalculateCrc32Hash(
			IntPtr buffer,
			uint length,
			IntPtr result,
			uint hashLength)
		{
			_hashAlgorithms.CalculateCRC32Hash(buffer, length, result, hashLength);
		}
	}
}
