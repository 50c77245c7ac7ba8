/*
 * Serves file reads along two paths chosen by request length. Requests up to 2 MiB go through an
 * LRU cache of 1 MiB chunks with room for 8 entries, filled on first use and copied out as in a
 * chunked read cache. Longer requests use read-ahead: each one starts a background task that loads
 * a large block beginning where the request ends, and consumes the block loaded by the previous
 * request if that block covers it. When no usable block exists, the request is split into 4 MiB
 * parts read in parallel straight from the file. The single pending read-ahead task is the state
 * carried from one large request to the next, so the benefit depends on successive large reads
 * following each other. Hit and miss counts are kept with interlocked increments.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using Cloud.DRaaS.Common.Contracts;
using Cloud.DRaaS.Common.Contracts.Storage;
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Common.Containers.Contracts.Memory;
using Replay.Common.Containers.Implementation.Buffers;
using Replay.Common.Containers.Implementation.Memory;

namespace Cloud.DRaaS.Common.StorageService.Common.Cache
{
	public sealed class FileUploadReadCache : IFileReadCache, IDisposable
	{
		/// <summary>
		/// Requests longer than this many bytes take the read-ahead path; shorter ones use the LRU
		/// chunks.
		/// </summary>
		private const uint LruCacheUsageReadDataMaxLength = 2097152u;

		/// <summary>
		/// Part size in bytes for the parallel direct reads and for filling a read-ahead block.
		/// </summary>
		private const uint ConcurrentReadDataLength = 4194304u;

		private const uint LruCacheChunkSize = 1048576u;

		/// <summary>
		/// Divided by LruCacheChunkSize it gives the LRU capacity: 8388608 / 1048576 = 8 chunks.
		/// </summary>
		private const uint LruCacheMaxMemoryUsagee = 8388608u;

		private readonly uint _blockSize;

		private readonly ulong _fileCapacity;

		private readonly ILruDictionary<ulong, DataChunk> _lruCache;

		private readonly Func<ulong, uint, ITypedBuffer<byte>> _readFunc;

		private readonly IMemoryAllocator _memoryAllocator;

		/// <summary>
		/// Holds the read-ahead started by the last large request; null until the first one
		/// arrives.
		/// </summary>
		private Task<DataChunk> _readAheadTask;

		private long _cacheHitsCounter;

		private long _cacheMissesCounter;

		private bool _disposed;

		public FileUploadReadCache(ulong fileCapacity, uint blockSize, Func<ulong, uint, ITypedBuffer<byte>> readFunc, IMemoryAllocator memoryAllocator)
		{
			_readFunc = readFunc;
			_blockSize = blockSize;
			_fileCapacity = fileCapacity;
			_lruCache = SetupLruCache(LruCacheChunkSize, LruCacheMaxMemoryUsagee);
			_memoryAllocator = memoryAllocator;
			_readAheadTask = null;
		}

		/// <summary>
		/// Returns the requested length; it does not report how many bytes were actually copied.
		/// </summary>
		public uint ReadFileToDestinationPtr(IntPtr buffer, uint bufferOffset, ulong offset, uint length)
		{
			if (length > LruCacheUsageReadDataMaxLength)
			{
				ReadWithReadAhead(buffer, bufferOffset, offset, length);
			}
			else
			{
				ReadFromLruCache(buffer, bufferOffset, offset, length);
			}
			return length;
		}

		/// <summary>
		/// Pins the array so its address stays fixed while parts are copied into it; a null array
		/// copies nothing.
		/// </summary>
		public uint ReadFileToBuffer(byte[] buffer, uint bufferOffset, ulong offset, uint length)
		{
			if (buffer != null)
			{
				using (var pinnedBuffer = buffer.Pin())
				{
					ReadFileToDestinationPtr(pinnedBuffer.Ptr, bufferOffset, offset, length);
				}
			}
			return length;
		}

		public CacheUsageStatisticInfo GetCacheStatistic()
		{
			return new CacheUsageStatisticInfo
			{
				Hits = _cacheHitsCounter,
				Misses = _cacheMissesCounter
			};
		}

		/// <summary>
		/// Waiting on Result blocks until any running read-ahead finishes, so its block can be
		/// disposed.
		/// </summary>
		public void Dispose()
		{
			if (!_disposed)
			{
				_lruCache?.Dispose();
				_readAheadTask?.Result?.Dispose();
				_disposed = true;
			}
		}

		private static ILruDictionary<ulong, DataChunk> SetupLruCache(uint readChunkSize, uint maxMemoryUsage)
		{
			return new LruDictionary<ulong, DataChunk>(maxMemoryUsage / readChunkSize, delegate(DataChunk x)
			{
				x.Dispose();
			});
		}

		/// <summary>
		/// Each call swaps in a new read-ahead for offset + length before waiting on the old one,
		/// so the next block loads while this request is being served.
		/// </summary>
		private void ReadWithReadAhead(IntPtr buffer, uint bufferOffset, ulong offset, uint length)
		{
			// First large request: nothing was prefetched, so it counts a miss and is read
			// directly while the first read-ahead starts.
			if (_readAheadTask == null)
			{
				offset.GetAlignedOffsetAndLength(length, out var alignedOffset, out var alignedLength, ConcurrentReadDataLength);
				Interlocked.Increment(ref _cacheMissesCounter);
				ulong nextReadOffset = offset + length;
				_readAheadTask = Task.Factory.StartNew(() => ReadAhead(nextReadOffset));
				ProcessCurrentRequest(buffer, bufferOffset, offset, length, alignedOffset, alignedLength);
				return;
			}
			Task<DataChunk> readAheadTask = _readAheadTask;
			ulong followingReadOffset = offset + length;
			_readAheadTask = Task.Factory.StartNew(() => ReadAhead(followingReadOffset));
			// The prefetched block is disposed when this request is done, so a block serves at
			// most one request.
			using (DataChunk dataChunk = readAheadTask.Result)
			{
				// An empty chunk means the read-ahead reached the end of the file; the request
				// is then read directly.
				if (!dataChunk.Filled)
				{
					offset.GetAlignedOffsetAndLength(length, out var alignedOffset, out var alignedLength, ConcurrentReadDataLength);
					Interlocked.Increment(ref _cacheMissesCounter);
					ProcessCurrentRequest(buffer, bufferOffset, offset, length, alignedOffset, alignedLength);
					return;
				}
				// The block must hold the whole request. Example: a block at 12 MiB with 20 MiB of
				// data covers up to 32 MiB; a request at 16 MiB for 4 MiB fits and is copied from
				// 4 MiB into the block, while one at 30 MiB for 4 MiB is read directly.
				if (offset < dataChunk.ChunkOffset || dataChunk.ChunkOffset + dataChunk.DataLength < offset + length)
				{
					offset.GetAlignedOffsetAndLength(length, out var alignedOffset, out var alignedLength, ConcurrentReadDataLength);
					Interlocked.Increment(ref _cacheMissesCounter);
					ProcessCurrentRequest(buffer, bufferOffset, offset, length, alignedOffset, alignedLength);
				}
				else
				{
					Interlocked.Increment(ref _cacheHitsCounter);
					ulong chunkDataOffset = offset - dataChunk.ChunkOffset;
					MemoryHelpers.MemoryCopy(IntPtr.Add(dataChunk.DataBuffer.Ptr, (int)chunkDataOffset), IntPtr.Add(buffer, (int)bufferOffset), length);
				}
			}
		}

		/// <summary>
		/// Reads the request's aligned range from the file in parallel parts and copies each part's
		/// overlap with [offset, offset + length) into the destination; nothing is cached.
		/// </summary>
		private void ProcessCurrentRequest(IntPtr buffer, uint bufferOffset, ulong offset, uint length, ulong alignedOffset, uint alignedLength)
		{
			ulong alignedCapacity = _fileCapacity.FloorToMultiplierOf(_blockSize);
			while (alignedOffset + alignedLength > alignedCapacity)
			{
				alignedLength -= _blockSize;
			}
			// Rounds up so a trailing partial part is read: 10 MiB gives 3 parts of 4, 4 and 2
			// MiB.
			uint partCount = ((alignedLength % ConcurrentReadDataLength > 0) ? (alignedLength / ConcurrentReadDataLength + 1) : (alignedLength / ConcurrentReadDataLength));
			Parallel.For(0L, partCount, delegate(long i)
			{
				ulong partOffset = alignedOffset + (uint)(i * ConcurrentReadDataLength);
				// The last part is shortened so it stays inside the trimmed range.
				uint partLength = (uint)Math.Min(ConcurrentReadDataLength, alignedLength + alignedOffset - partOffset);
				using (ITypedBuffer<byte> partBuffer = _readFunc(partOffset, partLength))
				{
					uint sourceOffset;
					uint copyLength;
					uint destinationOffset;
					// Example: offset 1 MiB, length 9 MiB, aligned offset 0 and aligned length 10
					// MiB. Part 0 copies 3 MiB from 1 MiB into the part.
					if (i == 0)
					{
						destinationOffset = bufferOffset;
						sourceOffset = ((offset >= partOffset) ? ((uint)(offset - partOffset)) : ((uint)(partOffset - offset)));
						copyLength = Math.Min(partLength - sourceOffset, length);
					}
					else
					{
						// Continuing the example: part 1 at 4 MiB lands 3 MiB into the destination
						// and copies min(6, 4) = 4 MiB; part 2 lands at 7 MiB and copies 2 MiB,
						// for 9 MiB in all.
						sourceOffset = 0u;
						destinationOffset = bufferOffset + (uint)(i * ConcurrentReadDataLength) - (uint)(offset - alignedOffset);
						copyLength = Math.Min((uint)(offset + length - partOffset), partLength);
					}
					MemoryHelpers.MemoryCopy(IntPtr.Add(partBuffer.Ptr, (int)sourceOffset), IntPtr.Add(buffer, (int)destinationOffset), copyLength);
				}
			});
		}

		/// <summary>
		/// Runs on a background task. The block starts at the aligned offset, which may lie before
		/// nextReadOffset, so a later request is matched against ChunkOffset and DataLength.
		/// </summary>
		private DataChunk ReadAhead(ulong nextReadOffset)
		{
			nextReadOffset.GetAlignedOffsetAndLength(29360128u, out var alignedOffset, out var alignedLength, ConcurrentReadDataLength);
			ulong alignedCapacity = _fileCapacity.FloorToMultiplierOf(_blockSize);
			while (alignedOffset + alignedLength > alignedCapacity)
			{
				alignedLength -= _blockSize;
			}
			DataChunk dataChunk = new DataChunk(alignedOffset);
			// Nothing is left before the capacity; the empty chunk tells ReadWithReadAhead to read
			// directly.
			if (alignedLength == 0)
			{
				return dataChunk;
			}
			ITypedBuffer<byte> dataBuffer = _memoryAllocator.AllocateTypedBuffer<byte>(alignedLength);
			// The chunk is marked filled before its parts arrive; the caller sees it only after
			// the task completes, by which time every part has been copied.
			dataChunk.SetChunkDataBuffer(dataBuffer);
			uint partCount = ((alignedLength % ConcurrentReadDataLength > 0) ? (alignedLength / ConcurrentReadDataLength + 1) : (alignedLength / ConcurrentReadDataLength));
			Parallel.For(0L, partCount, delegate(long i)
			{
				ulong partOffset = alignedOffset + (ulong)(i * ConcurrentReadDataLength);
				uint partLength = (uint)Math.Min(ConcurrentReadDataLength, alignedLength + alignedOffset - partOffset);
				using (ITypedBuffer<byte> partBuffer = _readFunc(partOffset, partLength))
				{
					// Part i goes to i × 4 MiB inside the block, matching its distance from
					// alignedOffset.
					MemoryHelpers.MemoryCopy(partBuffer.Ptr, IntPtr.Add(dataBuffer.Ptr, (int)(i * ConcurrentReadDataLength)), partLength);
				}
			});
			return dataChunk;
		}

		/// <summary>
		/// Same chunked path as the read-ahead fallback's cache counterpart: widen to 1 MiB chunks,
		/// trim to the block-aligned capacity, then hold each chunk for the copy.
		/// </summary>
		private void ReadFromLruCache(IntPtr buffer, uint bufferOffset, ulong offset, uint length)
		{
			offset.GetAlignedOffsetAndLength(length, out var alignedOffset, out var alignedLength, LruCacheChunkSize);
			ulong alignedCapacity = _fileCapacity.FloorToMultiplierOf(_blockSize);
			while (alignedOffset + alignedLength > alignedCapacity)
			{
				alignedLength -= _blockSize;
			}
			DataChunk[] chunks = BuildReadChunks(alignedOffset, alignedLength);
			// Every chunk is held until its copy is done, so a read that evicts it meanwhile leaves
			// its buffer to the last Release.
			foreach (DataChunk chunk in chunks)
			{
				chunk.Retain();
			}
			try
			{
				if (chunks.Length == 1)
				{
					CopyChunkDataToBuffer(buffer, bufferOffset, offset, length, chunks, 0, alignedOffset);
				}
				else
				{
					Parallel.For(0, chunks.Length, delegate(int i)
					{
						CopyChunkDataToBuffer(buffer, bufferOffset, offset, length, chunks, i, alignedOffset);
					});
				}
			}
			finally
			{
				foreach (DataChunk chunk in chunks)
				{
					chunk.Release();
				}
			}
		}

		/// <summary>
		/// Fills chunk i under its own lock if needed, counting a miss only for the thread that
		/// fills it, then copies the chunk's overlap with the request.
		/// </summary>
		private void CopyChunkDataToBuffer(IntPtr bufferPtr, uint bufferOffset, ulong offset, uint length, DataChunk[] chunks, int i, ulong alignedOffset)
		{
			DataChunk dataChunk = chunks[i];
			if (!dataChunk.Filled)
			{
				lock (dataChunk)
				{
					if (!dataChunk.Filled)
					{
						Interlocked.Increment(ref _cacheMissesCounter);
						dataChunk.SetChunkDataBuffer(GetChunkData(dataChunk.ChunkOffset));
					}
					else
					{
						Interlocked.Increment(ref _cacheHitsCounter);
					}
				}
			}
			else
			{
				Interlocked.Increment(ref _cacheHitsCounter);
			}
			if (dataChunk.DataBuffer == null)
			{
				return;
			}
			uint sourceOffset;
			uint copyLength;
			uint destinationOffset;
			if (i == 0)
			{
				destinationOffset = bufferOffset;
				sourceOffset = ((offset >= dataChunk.ChunkOffset) ? ((uint)(offset - dataChunk.ChunkOffset)) : ((uint)(dataChunk.ChunkOffset - offset)));
				copyLength = Math.Min(dataChunk.DataLength - sourceOffset, length);
			}
			else
			{
				sourceOffset = 0u;
				// For chunk i the destination position equals ChunkOffset − offset. Example:
				// offset 1.5 MiB and length 1 MiB give chunk 1 at 2 MiB, landing 0.5 MiB into the
				// destination and copying min(0.5, 1) = 0.5 MiB; chunk 0 copies the first 0.5 MiB.
				destinationOffset = bufferOffset + (uint)(i * (long)LruCacheChunkSize) - (uint)(offset - alignedOffset);
				copyLength = Math.Min((uint)(offset + length - dataChunk.ChunkOffset), dataChunk.DataLength);
			}
			MemoryHelpers.MemoryCopy(IntPtr.Add(dataChunk.DataBuffer.Ptr, (int)sourceOffset), IntPtr.Add(bufferPtr, (int)destinationOffset), copyLength);
		}

		private DataChunk[] BuildReadChunks(ulong alignedOffset, uint alignedLength)
		{
			uint chunkSize = LruCacheChunkSize;
			// Rounded up, so a range ending inside a chunk still gets that chunk.
			uint chunkCount = (alignedLength + chunkSize - 1) / chunkSize;
			ulong[] chunkOffsets = new ulong[chunkCount];
			for (int i = 0; i < chunkCount; i++)
			{
				chunkOffsets[i] = alignedOffset + (ulong)i * chunkSize;
			}
			return _lruCache.GetOrAdd(chunkOffsets, (int i, ulong chunkOffset) => new DataChunk(chunkOffset));
		}

		private ITypedBuffer<byte> GetChunkData(ulong offset)
		{
			// The last chunk before the block-aligned capacity fetches only the bytes left up to
			// it.
			return _readFunc(offset, (uint)Math.Min(LruCacheChunkSize, _fileCapacity.FloorToMultiplierOf(_blockSize) - offset));
		}

		/// <summary>
		/// One cached range of the file: it holds one data buffer at a time, and Retain/Release
		/// counts keep that buffer alive across a copy.
		/// </summary>
		private sealed class DataChunk : IDisposable
		{
			private readonly object _usersLock = new object();

			private ITypedBuffer<byte> _dataBuffer;

			private int _users;

			private bool _disposed;

			public ulong ChunkOffset { get; }

			public uint DataLength { get; private set; }

			public bool Filled { get; private set; }

			public ITypedBuffer<byte> DataBuffer => _dataBuffer;

			public DataChunk(ulong offset)
			{
				ChunkOffset = offset;
			}

			public void SetChunkDataBuffer(ITypedBuffer<byte> dataBuffer)
			{
				if (Filled)
				{
					throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Second chunk data buffer set is not supported"));
				}
				_dataBuffer = dataBuffer;
				DataLength = dataBuffer.ElementCount * dataBuffer.ElementSize;
				// No barrier stands between the buffer writes and Filled here; readers that check
				// Filled without the lock rely on how the runtime orders these stores.
				Filled = true;
			}

			public void Retain()
			{
				lock (_usersLock)
				{
					_users++;
				}
			}

			public void Release()
			{
				lock (_usersLock)
				{
					_users--;
					if (_disposed && _users == 0)
					{
						ReleaseDataBuffer();
					}
				}
			}

			public void Dispose()
			{
				lock (_usersLock)
				{
					if (!_disposed)
					{
						// A chunk still held by a read keeps its buffer until the last Release.
						_disposed = true;
						if (_users == 0)
						{
							ReleaseDataBuffer();
						}
					}
				}
			}

			private void ReleaseDataBuffer()
			{
				_dataBuffer?.Dispose();
				// The buffer reference is cleared and the chunk is empty again, so a read that
				// still holds it fills it anew instead of reading released memory.
				_dataBuffer = null;
				Filled = false;
			}
		}
	}
}
