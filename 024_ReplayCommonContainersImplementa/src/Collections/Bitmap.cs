namespace Replay.Common.Containers.Implementation.Collections
{
  using System;
  using System.Collections.Generic;
  using System.IO;

  using Replay.Common.Containers.Contracts.Collections;
  using Replay.Localization.Base.Contracts;
  using Replay.Common.Containers.Implementation.Resources;

  /// <summary>
  /// Bit map implementation.
  /// </summary>
  public partial class Bitmap : BitmapBase
  {
    /// <summary>
    /// Number of bits in Ulong.
    /// </summary>
    public const ulong BitsPerUlong = 64UL;
    /// <summary>
    /// Number of bits in byte.
    /// </summary>
    public const int BitsPerByte = 8;
    /// <summary>
    /// A 64-bit multiplier whose top 6 bits, after multiplying by a single-bit value, index the
    /// lookup table below.
    /// </summary>
    private const ulong DeBruijnSequence = 251784493209109903ul;

    private ulong _capacity;
    private uint _blockSize;
    private ulong[ ] _data;

    /// <summary>
    /// Initializes a new instance of the <see cref="Bitmap" /> class.
    /// </summary>
    /// <param name="capacity">Capacity of bitmap.</param>
    public Bitmap(ulong capacity)
    {
      _capacity = capacity;
      _blockSize = DefaultBlockSize;

      // Rounds up to whole ulongs. For example, a capacity of 65 bits needs 2 ulongs, and a
      // capacity of 0 gives an empty array.
      var capacityInUlong = BitsToUlongs(capacity);
      _data = new ulong[capacityInUlong];
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Bitmap" /> class.
    /// </summary>
    /// <param name="capacity">Capacity of bitmap.</param>
    /// <param name="blockSize">Block size.</param>
    public Bitmap(ulong capacity, uint blockSize)
    {
      _capacity = capacity;
      _blockSize = blockSize;

      var capacityInUlong = BitsToUlongs(capacity);
      _data = new ulong[capacityInUlong];
    }

    /// <summary>
    /// <see cref="IBitmap" />
    /// </summary>
    public override ulong Count { get { return _capacity; } }

    /// <summary>
    /// <see cref="IBitmap" />
    /// </summary>
    public override uint BlockSize { get { return _blockSize; } }

    #region Indexer

    /// <summary>
    /// <see cref="IBitmap" />
    /// </summary>
    public override Boolean this[ulong index]
    {
      get { return GetAt(index); }
      set { SetAt(index, value); }
    }

    /// <summary>
    /// <see cref="IBitmap" />
    /// </summary>
    public override Boolean GetAt(ulong index)
    {
      var dataIndex = BitOffsetToUlongOffset(index);
      // The bit within the word is the index modulo 64. For example, index 70 is bit 6 of word 1.
      var bitMask = 1UL << (int)(index % BitsPerUlong);
      return (_data[dataIndex] & bitMask) == bitMask;
    }

    /// <summary>
    /// <see cref="IBitmap" />
    /// </summary>
    public override void SetAt(ulong index, Boolean value)
    {
      var dataIndex = BitOffsetToUlongOffset(index);
      var bitMask = 1UL << (int)(index % BitsPerUlong);

      if (value)
      {
        _data[dataIndex] |= bitMask;
      }
      else
      {
        _data[dataIndex] &= ~bitMask;
      }
    }
    #endregion

    /// <summary>
    /// <see cref="IBitmap" />
    /// </summary>
    public override ulong CountSetBits()
    {
      ulong result = 0;
      foreach (var x in _data)
      {
        if (x != 0)
        {
          result += CountSetBitsInUlong(x);
        }
      }

      return result;
    }

    /// <summary>
    /// <see cref="IBitmap" />
    /// </summary>
    public override ulong GetFirstSetBit()
    {
      // Passing MaxValue asks for the search from the start of the bitmap. GetNextSetBit itself is
      // not shown here.
      return GetNextSetBit(UInt64.MaxValue);
    }

    /// <summary>
    /// Returns last index of set bit in bit map.
    /// </summary>
    /// <returns>Last set bit index.</returns>
    public ulong GetLastSetBit()
    {
      // The scan runs from the highest word down, and the first nonzero word holds the last set
      // bit. The method returns MaxValue when no bit is set.
      var dataIndex = _data.Length;
      while (dataIndex-- > 0)
      {
        var x = _data[dataIndex];
        if (x != 0)
        {
          // For example, word 2 with its highest set bit at 5 gives 2 * 64 + 5 = 133.
          return UlongOffsetToBitOffset((ulong)dataIndex) + (ulong)BitScanReverse(x);
        }
      }

      return UInt64.MaxValue;
    }

    /// <summary>
    /// <see cref="IBitmap" />
    /// </summary>
    public override IEnumerable<IndexLengthPair> EnumerateExtents()
    {
      var extentStart = GetFirstSetBit();
      // One instance is reused for every yield, so callers must copy Index and Length before
      // advancing.
      var memoryReuse = new IndexLengthPair();

      while (extentStart != UInt64.MaxValue)
      {
        var length = CountContiguousSetBits(extentStart);

        memoryReuse.Index = extentStart;
        memoryReuse.Length = length;

        yield return memoryReuse;

        // Stops at the capacity end so that the next search does not start one past the last valid
        // bit.
        if (extentStart + length == _capacity)
        {
          break;
        }

        extentStart = GetNextSetBit(extentStart + length);
      }
    }

    /// <summary>
    /// <see cref="IBitmap" />
    /// </summary>
    public override IEnumerable<IndexLengthPair> ExtentsList()
    {
      var list = new List<IndexLengthPair>();
      var extentStart = GetFirstSetBit();

      while (extentStart != UInt64.MaxValue)
      {
        var length = CountContiguousSetBits(extentStart);
        var pair = new IndexLengthPair { Index = extentStart, Length = length };
        list.Add(pair);

        if (extentStart + length == _capacity)
        {
          break;
        }

        extentStart = GetNextSetBit(extentStart + length);
      }

      return list;
    }

    /// <summary>
    /// <see cref="BitmapBase" />
    /// </summary>
    public override void MergeWithDifferentCapacity(IBitmap bitmap)
    {
      if (bitmap.Count > Count)
      {
        Resize(bitmap.Count);
      }

      // After the resize above, the argument is never larger. The cast requires a Bitmap instance.
      MergeWithNotLarger((Bitmap)bitmap);
    }

    /// <summary>
    /// Creates a new bit map from the given data array. The data array is NOT copied.
    /// Allocation block size will be default.
    /// </summary>
    /// <param name="data">Data block.</param>
    /// <returns>A new bit map from the given data array.</returns>
    public static Bitmap FromArray(ulong[ ] data)
    {
      // The capacity becomes a whole number of words. For example, 3 words give 192 bits, and the
      // caller's array is shared, not copied.
      return new Bitmap((ulong)data.LongLength * BitsPerUlong) { _data = data };
    }

    /// <summary>
    /// Returns data array of bit map.
    /// </summary>
    /// <returns>Data array.</returns>
    public ulong[ ] GetDataArray()
    {
      return _data;
    }

    /// <summary>
    /// Serves as the default hash function.
    /// </summary>
    /// <returns>A hash code for the current object.</returns>
    public override int GetHashCode()
    {
      var hashCode = _capacity.GetHashCode();
      foreach (var x in _data)
      {
        hashCode ^= x.GetHashCode();
      }

      return hashCode;
    }

    /// <summary>
    /// <see cref="BitmapBase" />
    /// </summary>
    public override void MergeSlow(IBitmap bitmap, ulong startIndex)
    {
      MergeSlow(bitmap, 0, startIndex, bitmap.Count);
    }

    /// <summary>
    /// <see cref="BitmapBase" />
    /// </summary>
    public override void MergeSlow(IBitmap bitmap, ulong bitmapToMergeIndex, ulong destinationIndex, ulong bitsToMergeCount)
    {
      if (bitmap.Count < bitmapToMergeIndex + bitsToMergeCount)
      {
        throw new ArgumentOutOfRangeException("bitsToMergeCount");
      }

      var newSize = destinationIndex + bitsToMergeCount;
      if (newSize > Count)
      {
        // Grows to 30% beyond the needed size to cut down repeated resizes. For example, a needed
        // size of 100 bits becomes 130.
        Resize(((UInt64)(1.3 * newSize)));
      }

      for (ulong i = 0; i < bitsToMergeCount; i++)
      {
        // This is an OR merge bit by bit. Existing set bits are never cleared.
        var v = GetAt(destinationIndex + i) || bitmap.GetAt(bitmapToMergeIndex + i);
        SetAt(destinationIndex + i, v);
      }
    }

    /// <summary>
    /// <see cref="BitmapBase" />
    /// </summary>
    public override void LoadFromByteStream(Stream stream)
    {
      // Rounds the byte count up to a multiple of 8. For example, 13 bytes become 16, which gives
      // 2 words and a capacity of 128 bits.
      var bytesToRead = stream.Length + ((8 - (stream.Length % 8)) % 8);
      _capacity = (ulong)(bytesToRead * 8);
      _blockSize = 0;
      _data = new ulong[bytesToRead / 8];

      var buffer = new byte[bytesToRead];
      // A single Read call is made and its count is ignored. Bytes not read, including the
      // padding, stay zero.
      stream.Read(buffer, 0, buffer.Length);

      // Bytes are copied in platform byte order, which is the inverse of SaveToByteStream.
      Buffer.BlockCopy(buffer, 0, _data, 0, buffer.Length);
    }

    /// <summary>
    /// <see cref="BitmapBase" />
    /// </summary>
    public override void SaveToByteStream(Stream stream)
    {
      // Every word is written in full, including the unused high bits past the capacity.
      var buffer = new byte[_data.Length * sizeof(ulong)];
      Buffer.BlockCopy(_data, 0, buffer, 0, buffer.Length);

      stream.Write(buffer, 0, buffer.Length);
    }

    /// <summary>
    /// <see cref="BitmapBase" />
    /// </summary>
    public override void Resize(ulong capacity)
    {
      _capacity = capacity;
      // Array.Resize keeps existing words, and new words start at zero. The length is cast to
      // Int32, so the word count must fit an int.
      Array.Resize(ref _data, (Int32)BitsToUlongs(capacity));
    }

    /// <summary>
    /// <see cref="BitmapBase" />
    /// </summary>
    public override void Intersect(IBitmap bitmap)
    {
      if (bitmap.Count > Count)
      {
        Resize(bitmap.Count);
      }

      // Words present in the argument are ANDed. Words beyond its length are cleared.
      AndWithNotLarger(bitmap);
    }

    /// <summary>
    /// <see cref="BitmapBase" />
    /// </summary>
    public override void Invert()
    {
      for (var i = 0; i < _data.Length; i++)
      {
        // Whole words are flipped, and padding bits past the capacity are cleared afterwards.
        _data[i] = ~_data[i];
      }

      var tailBits = (int)(_capacity % BitsPerUlong);
      if (tailBits != 0 && _data.Length > 0)
      {
        _data[_data.Length - 1] &= (1UL << tailBits) - 1;
      }
    }

    /// <summary>
    /// <see cref="BitmapBase" />
    /// </summary>
    protected override void Recreate(ulong newCapacity, uint blockSize)
    {
      _capacity = newCapacity;
      _blockSize = blockSize;

      _data = new UInt64[BitsToUlongs(newCapacity)];
    }

    private static readonly Int32[ ] MultiplyDeBruijnBitPosition =
    {
      0, 1, 17, 2, 18, 50, 3, 57,
      47, 19, 22, 51, 29, 4, 33, 58,
      15, 48, 20, 27, 25, 23, 52, 41,
      54, 30, 38, 5, 43, 34, 59, 8,
      63, 16, 49, 56, 46, 21, 28, 32,
      14, 26, 24, 40, 53, 37, 42, 7,
      62, 55, 45, 31, 13, 39, 36, 6,
      61, 44, 12, 35, 60, 11, 10, 9,
    };

    /// <summary>
    /// Returns number of needed ulongs from given number of bits.
    /// </summary>
    /// <param name="capacity">Capacity</param>
    /// <returns>Number of ulongs.</returns>
    public static UInt64 BitsToUlongs(UInt64 capacity)
    {
      // This is the ceiling of capacity divided by 64. For example, 64 gives 1 and 65 gives 2.
      return (capacity + BitsPerUlong - 1) / BitsPerUlong;
    }

    private UInt64 BitOffsetToUlongOffset(UInt64 index)
    {
      // Rejects any index at or past the capacity, even when it falls inside the last allocated
      // word.
      if (index >= _capacity)
      {
        throw new IndexOutOfRangeException(
          SafeFormatter.Format(
            ContainersImplementationLocalization.Culture,
            ContainersImplementationLocalization.TheIndexIsGreaterThanTheMaximumValidIndexWhichIsOneLessThanTheCapacity,
            index,
            _capacity - 1));
      }

      return index / BitsPerUlong;
    }

    private static UInt64 UlongOffsetToBitOffset(UInt64 dataOffset)
    {
      return dataOffset * BitsPerUlong;
    }

    // Works for 64-, 32-, 16- or 8-bit integers.
    private static UInt64 CountSetBitsInUlong(UInt64 x)
    {
      // This is a SWAR population count. Each step sums neighbouring groups of 2, then 4, then 8
      // bits.
      x -= (x >> 1) & 0x5555555555555555UL;
      x = (x & 0x3333333333333333UL) + ((x >> 2) & 0x3333333333333333UL);
      x = (x + (x >> 4)) & 0x0F0F0F0F0F0F0F0FUL;
      x += x >> 8;
      x += x >> 16;
      x += x >> 32;
      // The maximum is 64, so 7 bits are enough to hold the total.
      return x & 0x7f;
    }

    private static UInt32 CountTrailingZerosInUlong(UInt64 x)
    {
      if (x == 0)
      {
        return 64;
      }

      // Starts at 1 and subtracts the low bit at the end. For example, x = 8 gives 1 + 2, then
      // minus 0, which equals 3.
      UInt32 n = 1;
      if ((x & 0xFFFFFFFF) == 0)
      {
        n = n + 32; x = x >> 32;
      }

      if ((x & 0x0000FFFF) == 0)
      {
        n = n + 16; x = x >> 16;
      }

      if ((x & 0x000000FF) == 0)
      {
        n = n + 8; x = x >> 8;
      }

      if ((x & 0x0000000F) == 0)
      {
        n = n + 4; x = x >> 4;
      }

      if ((x & 0x00000003) == 0)
      {
        n = n + 2; x = x >> 2;
      }

      return n - (UInt32)(x & 1);
    }

    // See http://chessprogramming.wikispaces.com/BitScan
    // See http://stackoverflow.com/questions/757059/position-of-least-significant-bit-that-is-set
    /// <summary>
    /// Returns the index of the most significant set bit.
    /// </summary>
    /// <param name="value">Value.</param>
    /// <returns>Index of the most significant set bit.</returns>
    private static Int32 BitScanReverse(UInt64 value)
    {
      // Smears the highest set bit into every bit below it.
      value |= value >> 1;
      value |= value >> 2;
      value |= value >> 4;
      value |= value >> 8;
      value |= value >> 16;
      value |= value >> 32;

      // Keeps only the highest bit, so the multiply-and-shift maps it to a unique table slot. For
      // example, a value of 1 gives 0.
      value = value & ~(value >> 1);
      return MultiplyDeBruijnBitPosition[(value * DeBruijnSequence) >> 58];
    }

    private void SetBytesSlow(UInt64 startIndex, byte[ ] buffer, UInt64 offset, UInt64 bitCount)
    {
      for (var i = startIndex; i < startIndex + bitCount; i++)
      {
        // Each bit i reads bit i % 8 of its byte. That matches the byte's bit position only when
        // startIndex is a multiple of 8.
        var byteIndex = offset + (i - startIndex) / 8;
        var bitIndex = i % 8;

        var b = buffer[byteIndex];
        var bitMask = (1 << (int)bitIndex);

        SetAt(i, (b & bitMask) != 0);
      }
    }

    private void MergeWithNotLarger(Bitmap bitmap)
    {
      if (bitmap.Count > _capacity)
      {
        throw new ArgumentException(ContainersImplementationLocalization.CannotMergeWithBitmapHavingBiggerCapacity, "bitmap");
      }

      // The loop is bounded by the smaller array. The capacity check above keeps the argument's
      // words within this array.
      for (var i = 0; i < bitmap._data.Length; i++)
      {
        _data[i] |= bitmap._data[i];
      }
    }

    private void AndWithNotLarger(IBitmap bitmap)
    {
      if (bitmap.Count > _capacity)
      {
        throw new ArgumentException(ContainersImplementationLocalization.CannotMergeWithBitmapHavingBiggerCapacity, "bitmap");
      }

      // The cast requires a Bitmap instance and throws for other IBitmap types.
      var bitmapImpl = (Bitmap)bitmap;
      for (var i = 0; i < bitmapImpl._data.Length; i++)
      {
        _data[i] &= bitmapImpl._data[i];
      }

      Array.Clear(_data, bitmapImpl._data.Length, _data.Length - bitmapImpl._data.Length);
    }
  }
}
