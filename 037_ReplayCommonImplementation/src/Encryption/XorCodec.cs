/*
 * Applies a repeating-key XOR in place over a byte range and keeps the key position between calls,
 * so a stream can be processed in chunks of any size. Running the same bytes through a fresh codec
 * with the same key restores them. Each codec takes a distinct id from a shared static counter,
 * and Count totals the bytes processed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using Replay.Common.Contracts.Encryption;

namespace Replay.Common.Implementation.Encryption
{
	public class XorCodec : ICryptoCodec
	{
		private static long _nextId;

		private readonly byte[] _key;
		/// <summary>
		/// Position in _key for the next byte, carried over from the previous Crypt call.
		/// </summary>
		private int _index;

		private long _id;

		public XorCodec(IEnumerable<byte> key)
		{
			if (key == null || !key.Any())
			{
				throw new ArgumentException("Cannot be null or empty", "key");
			}

			// Interlocked keeps ids distinct across threads, and the first codec gets 1.
			_id = Interlocked.Increment(ref _nextId);
			// ToArray copies the key, so later changes to the caller's sequence do not affect this
			// codec.
			_key = key.ToArray();
		}

		public long Id
		{
			get { return _id; }
		}

		private ulong _count;
		public ulong Count
		{
			get { return _count; }
		}

		private const string MustBeZeroOrPositive = "must be 0 or positive";

		public void Crypt(byte[] data, int start = 0, int? size = null)
		{
			if (start < 0)
			{
				throw new ArgumentOutOfRangeException("start", start, MustBeZeroOrPositive);
			}
			// A null size passes this check and the one below, because lifted comparisons with
			// null are false.
			if (size < 0)
			{
				throw new ArgumentOutOfRangeException("size", size, MustBeZeroOrPositive);
			}

			if (size != null)
			{
				if (size + start > data.Length)
				{
					throw new ArgumentOutOfRangeException("size", size, "must not exceed the size of data");
				}
			}

			// Example: start 2 and size 3 give end 5; a null size runs to the end of data.
			var end = (size != null) ? size.Value + start : data.Length;

			for (var i = start; i < end; ++i)
			{
				// Wrapping happens before use, so an index left at the key length by the last call
				// starts over at 0.
				if (_index == _key.Length)
				{
					_index = 0;
				}

				data[i] = (byte)(data[i] ^ _key[_index]);

				++_index;
			}

			_count += (ulong)(end - start);
		}
	}
}
