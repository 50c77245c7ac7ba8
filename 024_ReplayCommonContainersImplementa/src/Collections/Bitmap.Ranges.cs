namespace Replay.Common.Containers.Implementation.Collections
{
  using System;

  using Replay.Common.Containers.Contracts.Collections;

  /// <summary>
  /// Range, search and merge operations of the bit map, done a word at a time.
  /// </summary>
  public partial class Bitmap
  {
    /// <summary>
    /// <see cref="IBitmap" />
    /// </summary>
    public override void SetRange(ulong index, ulong count, bool value)
    {
      if (count == 0)
      {
        return;
      }

      // Throws as SetAt does when the range runs past the capacity.
      BitOffsetToUlongOffset(index + count - 1);

      var end = index + count;
      while (index < end)
      {
        var bit = (int)(index % BitsPerUlong);
        var bitsInWord = Math.Min(BitsPerUlong - (ulong)bit, end - index);
        var mask = (bitsInWord == BitsPerUlong ? UInt64.MaxValue : (1UL << (int)bitsInWord) - 1) << bit;

        if (value)
        {
          _data[index / BitsPerUlong] |= mask;
        }
        else
        {
          _data[index / BitsPerUlong] &= ~mask;
        }

        index += bitsInWord;
      }
    }

    /// <summary>
    /// <see cref="IBitmap" />
    /// </summary>
    public override void SetBytes(ulong startIndex, byte[ ] buffer, ulong count)
    {
      SetBytesSlow(startIndex, buffer, 0, count);
    }

    /// <summary>
    /// <see cref="IBitmap" />
    /// </summary>
    public override ulong CountContiguousSetBits(ulong startIndex)
    {
      var index = startIndex;
      while (index < _capacity)
      {
        var bit = (int)(index % BitsPerUlong);
        var clearBits = ~_data[index / BitsPerUlong] >> bit;
        if (clearBits != 0)
        {
          index += CountTrailingZerosInUlong(clearBits);
          break;
        }

        index += BitsPerUlong - (ulong)bit;
      }

      return Math.Min(index, _capacity) - startIndex;
    }

    /// <summary>
    /// Returns the first set bit after start, or MaxValue when there is none; a start of MaxValue
    /// searches from the first bit.
    /// </summary>
    public override ulong GetNextSetBit(ulong start)
    {
      var index = unchecked(start + 1);
      while (index < _capacity)
      {
        var bits = _data[index / BitsPerUlong] >> (int)(index % BitsPerUlong);
        if (bits != 0)
        {
          index += CountTrailingZerosInUlong(bits);
          return index < _capacity ? index : UInt64.MaxValue;
        }

        index = (index / BitsPerUlong + 1) * BitsPerUlong;
      }

      return UInt64.MaxValue;
    }

    /// <summary>
    /// <see cref="IBitmap" />
    /// </summary>
    public override void Merge(IBitmap bitmap)
    {
      MergeWithNotLarger((Bitmap)bitmap);
    }

    /// <summary>
    /// <see cref="IBitmap" />
    /// </summary>
    public override void Merge(IBitmap bitmap, ulong count)
    {
      var source = (Bitmap)bitmap;
      if (count > source.Count || count > _capacity)
      {
        throw new ArgumentOutOfRangeException("count");
      }

      var words = count / BitsPerUlong;
      for (ulong i = 0; i < words; i++)
      {
        _data[i] |= source._data[i];
      }

      var rest = (int)(count % BitsPerUlong);
      if (rest != 0)
      {
        _data[words] |= source._data[words] & ((1UL << rest) - 1);
      }
    }
  }
}
