using System;
using System.Collections.Generic;
using System.IO;

namespace Replay.Common.Containers.Contracts.Collections
{
	/// <summary>
	/// Fixed-capacity bit set; Count is the number of bits, and BlockSize the storage unit size.
	/// </summary>
	public interface IBitmap
	{
		ulong Count { get; }
		uint BlockSize { get; }

		bool this[ulong index] { get; set; }
		bool GetAt(ulong index);
		void SetAt(ulong index, bool value);
		/// <summary>
		/// Sets count bits from index onward to value; index plus count must stay within Count.
		/// </summary>
		void SetRange(ulong index, ulong count, bool value);
		/// <summary>
		/// Copies count bits from buffer starting at startIndex.
		/// </summary>
		void SetBytes(ulong startIndex, byte[] buffer, ulong count);

		ulong CountSetBits();
		/// <summary>
		/// Length of the run of set bits beginning at startIndex.
		/// </summary>
		ulong CountContiguousSetBits(ulong startIndex);
		ulong GetFirstSetBit();
		/// <summary>
		/// Searches from start for the next set bit.
		/// </summary>
		ulong GetNextSetBit(ulong start);

		/// <summary>
		/// Extents are runs of set bits given as index and length pairs.
		/// </summary>
		IEnumerable<IndexLengthPair> EnumerateExtents();
		/// <summary>
		/// Runs longer than maxExtentLength are split into several extents of at most that length.
		/// </summary>
		IEnumerable<IndexLengthPair> EnumerateExtents(ulong maxExtentLength);

		IList<IndexLengthPair> GetExtents(ulong maxExtentLength);
		/// <summary>
		/// Builds one item per extent through extentFactory, so the result holds as many entries as
		/// extents.
		/// </summary>
		ICollection<T> Sparsify<T>(Func<IndexLengthPair, T> extentFactory);

		/// <summary>
		/// Merges the passed bitmap into this instance.  Both bitmaps must have the same capacity.
		/// </summary>
		/// <param name="bitmap"></param>
		void Merge(IBitmap bitmap);

		/// <summary>
		/// Merges the passed bitmap into this instance.  The second parameter specifies how many
		/// bits must be merged.
		/// </summary>
		/// <param name="bitmap"></param>
		/// <param name="count"></param>
		void Merge(IBitmap bitmap, ulong count);

		/// <summary>
		/// Merges bitmaps of different capacity.  The destination must be of capacity greater than
		/// or equal to the source.
		/// </summary>
		/// <param name="bitmap"></param>
		void MergeWithDifferentCapacity(IBitmap bitmap);

		/// <summary>
		/// Merges the passed bitmap into this instance.  Both bitmaps may have different capacities and
		/// this function is slower because in order to complete the merge this.Count must be expanded
		/// to the source bitmap's Count if the source is greated than this._bits capacity. This function
		/// should only be used to add missing bitmaps.
		/// </summary>
		/// <param name="bitmap"></param>
		/// <param name="startIndex">Slow merge allows the caller to start the merge at the specified index.</param>
		void MergeSlow(IBitmap bitmap, ulong startIndex);

		/// <summary>
		/// Merges bitsToMergeCount bits read from bitmapToMergeIndex in the source into positions
		/// from destinationIndex here.
		/// </summary>
		void MergeSlow(IBitmap bitmap, ulong bitmapToMergeIndex, ulong destinationIndex, ulong bitsToMergeCount);

		/// <summary>
		/// Keeps only bits set in both bitmaps.
		/// </summary>
		void Intersect(IBitmap bitmap);

		/// <summary>
		/// Provides a method for writing the contents of the instance <see cref="IBitmap"/> to the passed Stream instance.
		/// </summary>
		/// <param name="stream">Stream to which to save.</param>
		void Save(Stream stream);

		/// <summary>
		/// Saves the BitStream contents in byte format versus <see cref="IBitmap"/> all bits format.
		/// </summary>
		/// <param name="stream">The stream target to receive the data.</param>
		void SaveToByteStream(Stream stream);

		/// <summary>
		/// Loads the contents of the passed Stream into the current <see cref="IBitmap"/> instance.
		/// </summary>
		/// <param name="stream">Stream from which to load the <see cref="IBitmap"/> data.</param>
		void Load(Stream stream);

		/// <summary>
		/// Loads the contents of a deflated Bitmap file into the <see cref="IBitmap"/>.
		/// </summary>
		/// <param name="stream">Stream holding the deflated file contents.</param>
		void LoadFromByteStream(Stream stream);

		/// <summary>
		/// Attempts to stretch the current bitmap based on the ratio of difference between
		/// <paramref name="sourceUnitSize"/> and <paramref name="targetUnitSize"/>.
		/// </summary>
		/// <param name="sourceUnitSize">Size, in bytes, of each bit in this instance.</param>
		/// <param name="targetUnitSize">Size, in bytes, of each bit in the returned instance.</param>
		/// <returns></returns>
		IBitmap TranslateUnits(ulong sourceUnitSize, ulong targetUnitSize);

		/// <summary>
		/// Similar to <see cref="TranslateUnits"/>, however, the extents are more accurate.  There is a
		/// floor operation performed on both the <see cref="IndexLengthPair.Index"/> and the
		/// <see cref="IndexLengthPair.Length"/> when the targetUnitSize is divided by the sourceUnitSize.
		/// For example: TranslateUnits( 2, 3 ) produces an extent index/size of 2/4; FloorTranslateUnits( 2, 3 )
		/// produces the extent index/size of 0/2.  Note that (0+2) &lt;= (2+4).
		/// </summary>
		/// <param name="sourceUnitSize">Size, in bytes, of each bit in this instance.</param>
		/// <param name="targetUnitSize">Size, in bytes, of each bit in the returned instance.</param>
		/// <returns></returns>
		IBitmap FloorTranslateUnits(ulong sourceUnitSize, ulong targetUnitSize);

		/// <summary>
		/// The <see cref="IBitmap"/> instance will truncate the data when <see cref="Count"/> is less than the
		/// current capacity.  If the value is greater than the current capacity, more space will be allocated.
		/// </summary>
		/// <param name="capacity"></param>
		void Resize(ulong capacity);

		/// <summary>
		/// Each bit in the <see cref="IBitmap"/> will be flipped from set to unset or vice versa.
		/// </summary>
		void Invert();
	}

	/// <summary>
	/// Bitmap that can look up the extent covering a single index.
	/// </summary>
	public interface ISparseBitmap : IBitmap
	{
		/// <summary>
		/// Returns false when index lies in no set extent.
		/// </summary>
		bool TryGetExtentForIndex(ulong index, out IndexLengthPair extent);
	}
}
