/*
 * Serves byte-range reads of a file through an LRU cache of fixed-size chunks fetched by a
 * caller-supplied read function. A request is widened to chunk-aligned offsets, trimmed to the
 * block-aligned file capacity, and mapped to one DataChunk per chunk offset, taken from or added
 * to the LRU dictionary. Each chunk is filled on first use under its own lock; then the bytes it
 * shares with the request are copied to the destination, in parallel when several chunks are
 * involved. Retain and Release keep a chunk's buffer alive during a copy even if the LRU evicts
 * and disposes it meanwhile. Hit and miss counters are bumped with interlocked increments and read
 * back as a snapshot.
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
	public sealed class FileReadCache : IFileReadCache, IDisposable
	{
		/// <summary>
		/// Default chunk size in bytes; each cache miss fetches at most this many bytes with one
		/// read function call.
		/// </summary>
		private const uint DefaultReadChunkSize = 16777216u;

		/// <summary>
		/// Default memory budget in bytes; divided by the chunk size it gives the LRU entry count,
		/// 6 entries with both defaults.
		/// </summary>
		private const uint DefaultMaxReadCacheMemory = 100663296u;

		private readonly uint _blockSize;

		private readonly uint _readChunkSize;

		/// <summary>
		/// File capacity rounded down to a multiple of the block size; the offset check, the
		/// trimming of requests and the length of each chunk fetch are all measured against it.
		/// </summary>
		private readonly ulong _alignedFileCapacity;

		private readonly ILruDictionary<ulong, DataChunk> _lruCache;

		/// <summary>
		/// Called as (offset, length) and returns the bytes read; the chunk that receives the
		/// buffer disposes it when the chunk's data is released.
		/// </summary>
		private readonly Func<ulong, uint, ITypedBuffer<byte>> _readFunc;

		private long _cacheHitsCounter;

		private long _cacheMissesCounter;

		private bool _disposed;

		public FileReadCache(ulong fileCapacity, uint blockSize, Func<ulong, uint, ITypedBuffer<byte>> readFunc, uint readChunkSize = DefaultReadChunkSize, uint maxMemoryUsage = DefaultMaxReadCacheMemory)
		{
			_readFunc = readFunc;
			_blockSize = blockSize;
			_readChunkSize = readChunkSize;
			_alignedFileCapacity = fileCapacity.FloorToMultiplierOf(blockSize);
			_lruCache = SetupLruCache(readChunkSize, maxMemoryUsage);
		}

		/// <summary>
		/// Copies length bytes from file offset into buffer at bufferOffset and returns the
		/// requested length; an offset equal to the aligned capacity still passes the range check.
		/// </summary>
		public uint ReadFileToDestinationPtr(IntPtr buffer, uint bufferOffset, ulong offset, uint length)
		{
			ulong alignedOffset;
			if (offset > _alignedFileCapacity)
			{
				throw new ArgumentOutOfRangeException("offset");
			}
			offset.GetAlignedOffsetAndLength(length, out alignedOffset, out var alignedLength, _readChunkSize);
			ulong alignedCapacity = _alignedFileCapacity.FloorToMultiplierOf(_blockSize);
			// Drops whole blocks until the aligned range ends inside the capacity. Example: with
			// 4096-byte blocks, an aligned capacity of 8192 and a 16 MiB aligned length at offset
			// 0, the loop runs 4094 times and leaves 8192.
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
				// A single chunk is handled on the calling thread; with several chunks, each
				// iteration writes its own slice of the destination.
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
			return length;
		}

		/// <summary>
		/// Pins the managed array so its address stays fixed during the copy; a null array copies
		/// nothing, yet the requested length is still returned.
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

		public void Dispose()
		{
			if (!_disposed)
			{
				_lruCache?.Dispose();
				_disposed = true;
			}
		}

		private static ILruDictionary<ulong, DataChunk> SetupLruCache(uint readChunkSize, uint maxMemoryUsage)
		{
			// Capacity is counted in entries, not bytes: maxMemoryUsage / readChunkSize. Evicted
			// chunks are disposed so their buffers are released once no read holds them.
			return new LruDictionary<ulong, DataChunk>(maxMemoryUsage / readChunkSize, delegate(DataChunk x)
			{
				x.Dispose();
			});
		}

		/// <summary>
		/// Fills chunk i if needed and copies the part of it that overlaps [offset, offset +
		/// length) to the destination; with i above 0, the destination position follows from how
		/// far the chunk starts past offset.
		/// </summary>
		private void CopyChunkDataToBuffer(IntPtr bufferPtr, uint bufferOffset, ulong offset, uint length, DataChunk[] chunks, int i, ulong alignedOffset)
		{
			DataChunk dataChunk = chunks[i];
			// Checked once without the lock and again under it, so concurrent reads of one chunk
			// fetch its data once; only the thread that fills it counts a miss.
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
			// With no data buffer present, nothing is copied for this chunk.
			if (dataChunk.DataBuffer == null)
			{
				return;
			}
			uint sourceOffset;
			uint copyLength;
			uint destinationOffset;
			// Example with 16 MiB chunks: offset 20 MiB and length 8 MiB give a first chunk at 16
			// MiB, a source offset of 4 MiB and a copy length of min(12 MiB, 8 MiB) = 8 MiB.
			if (i == 0)
			{
				destinationOffset = bufferOffset;
				sourceOffset = ((offset >= dataChunk.ChunkOffset) ? ((uint)(offset - dataChunk.ChunkOffset)) : ((uint)(dataChunk.ChunkOffset - offset)));
				copyLength = Math.Min(dataChunk.DataLength - sourceOffset, length);
			}
			else
			{
				// Example: offset 20 MiB and length 16 MiB put chunk 1 at 32 MiB, so it lands 12
				// MiB into the destination and copies min(36 − 32, 16) = 4 MiB; chunk 0 supplied
				// the other 12 MiB.
				sourceOffset = 0u;
				destinationOffset = bufferOffset + (uint)(dataChunk.ChunkOffset - offset);
				copyLength = Math.Min((uint)(offset + length - dataChunk.ChunkOffset), dataChunk.DataLength);
			}
			MemoryHelpers.MemoryCopy(IntPtr.Add(dataChunk.DataBuffer.Ptr, (int)sourceOffset), IntPtr.Add(bufferPtr, (int)destinationOffset), copyLength);
		}

		private DataChunk[] BuildReadChunks(ulong alignedOffset, uint alignedLength)
		{
			uint readChunkSize = _readChunkSize;
			// The length may end short of a whole chunk at the end of the file, so the chunk
			// count is rounded up.
			uint chunkCount = (uint)((alignedLength + (ulong)readChunkSize - 1) / readChunkSize);
			ulong[] chunkOffsets = new ulong[chunkCount];
			for (int i = 0; i < chunkCount; i++)
			{
				chunkOffsets[i] = alignedOffset + (ulong)i * readChunkSize;
			}
			// Chunks missing from the LRU are created empty; the copy step treats index i of the
			// result as the chunk at chunkOffsets[i].
			return _lruCache.GetOrAdd(chunkOffsets, (int i, ulong chunkOffset) => new DataChunk(chunkOffset));
		}

		private ITypedBuffer<byte> GetChunkData(ulong offset)
		{
			// The last chunk of the file is shorter: with an aligned capacity of 20 MiB and 16 MiB
			// chunks, the chunk at 16 MiB fetches 4 MiB.
			return _readFunc(offset, (uint)Math.Min(_readChunkSize, _alignedFileCapacity - offset));
		}

		/// <summary>
		/// One cache entry: it is filled once and owns its data buffer until it is disposed and no
		/// read holds it.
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
				// A chunk takes one buffer per fill; a second fill while it is filled throws.
				if (Filled)
				{
					throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Second chunk data buffer set is not supported"));
				}
				_dataBuffer = dataBuffer;
				DataLength = dataBuffer.ElementCount * dataBuffer.ElementSize;
				// The barrier keeps the buffer and DataLength writes ahead of Filled, so a reader
				// that sees Filled without taking the lock also sees the data.
				Thread.MemoryBarrier();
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
