/*
 * Stores sets of bit positions as runs of consecutive set bits (extents) and builds shared
 * operations on top of the abstract per-bit members that concrete bitmaps implement. Extent
 * enumeration drives everything here: splitting into bounded chunks, copying into lists, mapping
 * through a factory, serialising, comparing for equality and rescaling to another unit size. Save
 * writes an optional header, the block size, the capacity and then index/length pairs ended by a
 * pair of zeros. Load reads that layout back, first calling Recreate to reset storage and then
 * SetRange for each extent, so a subclass's Recreate must leave every bit clear.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Replay.Common.Containers.Contracts;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Containers.Implementation.Resources;
using Replay.Localization.Base.Contracts;
using Replay.Logging;

namespace Replay.Common.Containers.Implementation.Collections
{
    /// <summary>
    /// Subclasses supply storage and the per-bit operations; the concrete methods below only read
    /// through EnumerateExtents, Count and BlockSize, and only write through Recreate and SetRange.
    /// </summary>
    public abstract class BitmapBase : IBitmap
    {
        /// <summary>
        /// Load uses this block size for streams that do not start with the header, since those
        /// carry no block size of their own.
        /// </summary>
        protected const uint DefaultBlockSize = 8192;
        /// <summary>
        /// Marker written by Save and checked case-insensitively by Load to tell the headered
        /// layout from the older capacity-first layout.
        /// </summary>
        private const string BitmapHeader = @"BITMAPHEADER";
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        public abstract ulong Count { get; }
        public abstract uint BlockSize { get; }

        public abstract bool this[ulong index] { get; set; }
        public abstract bool GetAt(ulong index);
        public abstract void SetAt(ulong index, bool value);
        public abstract void SetRange(ulong index, ulong count, bool value);
        public abstract void SetBytes(ulong startIndex, byte[] buffer, ulong count);

        public abstract ulong CountSetBits();
        public abstract ulong CountContiguousSetBits(ulong startIndex);

        public abstract ulong GetFirstSetBit();
        public abstract ulong GetNextSetBit(ulong start);

        public abstract IEnumerable<IndexLengthPair> EnumerateExtents();
        public abstract IEnumerable<IndexLengthPair> ExtentsList();

        public abstract void Merge(IBitmap bitmap);
        public abstract void Merge(IBitmap bitmap, ulong count);
        public abstract void MergeWithDifferentCapacity(IBitmap bitmap);
        public abstract void MergeSlow(IBitmap bitmap, ulong startIndex);
        public abstract void MergeSlow(IBitmap bitmap, ulong bitmapToMergeIndex, ulong destinationIndex, ulong bitsToMergeCount);
        public abstract void Intersect(IBitmap bitmap);
        public abstract void LoadFromByteStream(Stream stream);
        public abstract void SaveToByteStream(Stream stream);
        public abstract void Resize(ulong capacity);
        public abstract void Invert();

        /// <summary>
        /// Splits each extent into consecutive chunks no longer than maxExtentLength, so extent
        /// (10, 25) with a limit of 10 yields (10, 10), (20, 10) and (30, 5).
        /// </summary>
        public IEnumerable<IndexLengthPair> EnumerateExtents(ulong maxExtentLength)
        {
            if (maxExtentLength == 0)
            {
                throw new ArgumentOutOfRangeException(
                    "maxExtentLength",
                    ContainersImplementationLocalization.TheMaximumExtentLengthMustBeAtLeastOne);
            }
            var extentPair = new IndexLengthPair();
            foreach (var extent in EnumerateExtents())
            {
                var extentStart = extent.Index;
                var extentLength = extent.Length;
                // Each pass moves the start forward and shrinks the remainder by the chunk just
                // yielded, so the loop ends exactly when the extent is used up.
                while (extentLength > 0)
                {
                    extentPair.Index = extentStart;
                    extentPair.Length = extentLength > maxExtentLength ? maxExtentLength : extentLength;
                    yield return extentPair;

                    extentStart += extentPair.Length;
                    extentLength -= extentPair.Length;
                }
            }
        }

        /// <summary>
        /// Gets the extents.
        /// </summary>
        /// <returns>
        /// returns a list of the extents
        /// </returns>
        public IList<IndexLengthPair> GetExtents(ulong maxExtentLength)
        {
            var resultList = new List<IndexLengthPair>();

            // A limit of zero means no splitting here, whereas EnumerateExtents(ulong) throws on
            // zero, so the two branches must stay separate.
            if (maxExtentLength == 0)
            {
                foreach (var e in EnumerateExtents())
                {
                    resultList.Add(new IndexLengthPair { Index = e.Index, Length = e.Length });
                }
            }
            else
            {
                foreach (var e in EnumerateExtents(maxExtentLength))
                {
                    resultList.Add(new IndexLengthPair { Index = e.Index, Length = e.Length });
                }
            }
            return resultList;
        }

        public void TraceExtents()
        {
            foreach (var e in GetExtents(0))
            {
            }
        }

        public void TraceLengthOrderedExtents()
        {
            foreach (var e in GetExtents(0).OrderByDescending(ext => ext.Length))
            {
            }
        }

        /// <summary>
        /// Maps each extent, in enumeration order, to one caller-built item; the factory is called
        /// once per extent and its results are kept even if duplicates.
        /// </summary>
        public ICollection<T> Sparsify<T>(Func<IndexLengthPair, T> extentFactory)
        {
            if (extentFactory == null)
            {
                throw new ArgumentNullException("extentFactory");
            }

            var resultSet = new List<T>();

            foreach (var extent in EnumerateExtents())
            {
                resultSet.Add(extentFactory(extent));
            }

            return resultSet;
        }

        /// <summary>
        /// The header string is written length-prefixed by BinaryWriter, then the block size as a
        /// 4-byte uint, the capacity as a ulong, and each extent as two ulongs.
        /// </summary>
        public void Save(Stream stream)
        {
            using (var writer = new NonClosingBinaryWriter(stream))
            {
                writer.Write(BitmapHeader);
                writer.Write(BlockSize);
                writer.Write(Count);
                foreach (var extent in EnumerateExtents())
                {
                    writer.Write(extent.Index);
                    writer.Write(extent.Length);
                }

                // The two zero ulongs mark the end of the extent list; Load stops on the first
                // such pair, so Save never writes a real extent of length zero at index zero.
                writer.Write(0UL);
                writer.Write(0UL);
            }
        }

        /// <summary>
        /// Loads the specified stream.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <exception cref="System.IO.EndOfStreamException">The stream did not end with two UInt64 of 0</exception>
        public void Load(Stream stream)
        {
            // A seekable empty stream leaves the bitmap untouched, with no Recreate, rather than
            // being treated as a truncated file.
            if (stream.CanSeek && stream.Length == 0)
            {
                _logger.Trace("Skip loading bitmap. Stream is empty");
                return;
            }

            Stream inputStream;
            bool isMemoryStream = false;

            // Reading needs Length, Position and rewinding to 0, so a non-seekable stream is first
            // copied whole into memory.
            if (!stream.CanSeek)
            {
                inputStream = new MemoryStream();
                stream.CopyTo(inputStream);
                inputStream.Seek(0, SeekOrigin.Begin);
                isMemoryStream = true;
            }
            else
            {
                inputStream = stream;
            }

            using (var reader = new NonClosingBinaryReader(inputStream, isMemoryStream))
            {
                // Fewer than 8 bytes cannot even hold the capacity, in either layout.
                if (inputStream.Length < sizeof(ulong))
                {
                    throw new EndOfStreamException(
                        SafeFormatter.Format(
                            ContainersImplementationLocalization.Culture,
                            ContainersImplementationLocalization.UnexpectedEndOfStream,
                            inputStream.Position,
                            inputStream.Length));
                }

                var readBlockSize = DefaultBlockSize;

                try
                {
                    // For headerless data ReadString reads the first bytes as a string length and
                    // text, which either fails to match or runs past the end; both cases rewind to
                    // 0 so the capacity is read from the first byte.
                    if (String.Equals(reader.ReadString(), BitmapHeader, StringComparison.OrdinalIgnoreCase))
                    {
                        readBlockSize = reader.ReadUInt32();
                    }
                    else
                    {
                        inputStream.Seek(0, SeekOrigin.Begin);
                    }
                }
                catch (EndOfStreamException)
                {
                    inputStream.Seek(0, SeekOrigin.Begin);
                }

                // Recreate must run before any SetRange so the extents land in storage sized to
                // the stored capacity and block size.
                var capacity = reader.ReadUInt64();
                Recreate(capacity, readBlockSize);

                // Only whole pairs are read; if the data runs out before a zero terminator pair,
                // control falls through to the exception below.
                while (inputStream.Position + (sizeof(ulong) * 2) <= inputStream.Length)
                {
                    var startValue = reader.ReadUInt64();
                    var extentValue = reader.ReadUInt64();
                    if (startValue == 0 && extentValue == 0)
                    {
                        return;
                    }
                    SetRange(startValue, extentValue, true);
                }

                throw new EndOfStreamException(
                    SafeFormatter.Format(
                        ContainersImplementationLocalization.Culture,
                        ContainersImplementationLocalization.UnexpectedEndOfStream,
                        inputStream.Position,
                        inputStream.Length));
            }
        }

        /// <summary>
        /// Rescales bit positions from units of sourceUnitSize to units of targetUnitSize, setting
        /// any target unit that is even partly covered.
        /// </summary>
        public IBitmap TranslateUnits(ulong sourceUnitSize, ulong targetUnitSize)
        {
            return TranslateUnitsInternal(sourceUnitSize, targetUnitSize, true);
        }

        /// <summary>
        /// Like TranslateUnits, but sets target units only for source extents whose start and end
        /// both fall on target unit boundaries.
        /// </summary>
        public IBitmap FloorTranslateUnits(ulong sourceUnitSize, ulong targetUnitSize)
        {
            return TranslateUnitsInternal(sourceUnitSize, targetUnitSize, false);
        }

        public override bool Equals(object obj)
        {
            // Falls back to the == operator, so two distinct bitmaps compare equal when their
            // contents match.
            return base.Equals(obj) || this == (obj as BitmapBase);
        }

        public static bool operator ==(BitmapBase leftHandSide, BitmapBase rightHandSide)
        {
            if (ReferenceEquals(leftHandSide, rightHandSide))
            {
                return true;
            }

            if (ReferenceEquals(rightHandSide, null) || ReferenceEquals(leftHandSide, null))
            {
                return false;
            }

            // Equal extent lists are not enough: bitmaps with the same set bits but different
            // capacities are unequal.
            if (leftHandSide.Count != rightHandSide.Count)
            {
                return false;
            }

            return leftHandSide.EnumerateExtents().SequenceEqual(rightHandSide.EnumerateExtents());
        }

        public static bool operator !=(BitmapBase leftHandSide, BitmapBase rightHandSide)
        {
            return !(leftHandSide == rightHandSide);
        }

        /// <summary>
        /// Subclasses must hash consistently with ==, that is from Count and the extents only.
        /// </summary>
        public abstract override int GetHashCode();

        private IBitmap TranslateUnitsInternal(
            ulong sourceUnitSize,
            ulong targetUnitSize,
            bool setIncomplete)
        {
            if (sourceUnitSize == 0)
            {
                throw new ArgumentOutOfRangeException(
                    "sourceUnitSize",
                    sourceUnitSize,
                    ContainersImplementationLocalization.UnitSizesMustBeNonZero);
            }

            if (targetUnitSize == 0)
            {
                throw new ArgumentOutOfRangeException(
                    "targetUnitSize",
                    targetUnitSize,
                    ContainersImplementationLocalization.UnitSizesMustBeNonZero);
            }

            // Capacity is rounded up, e.g. Count 10 with source 512 and target 4096 gives (5120 +
            // 4095) / 4096 = 2 target units.
            ulong newCapacity = (sourceUnitSize * Count + targetUnitSize - 1) / targetUnitSize;
            // The result keeps the kind of this bitmap, Bitmap or otherwise SparseBitmap, and
            // receives the target unit size cast to uint as its second constructor argument.
            IBitmap resultBitmap = this is Bitmap ?
                new Bitmap(newCapacity, (uint) targetUnitSize) as IBitmap :
                new SparseBitmap(newCapacity, (uint) targetUnitSize) as IBitmap;

            foreach (var sourceExtent in EnumerateExtents())
            {
                var sourceExtentStartBit = sourceExtent.Index * sourceUnitSize;
                // For extent (3, 2) at 512 per unit, the source covers bits 1536 through 2559;
                // DivRem then gives start block 0 with a remainder of 1536.
                var sourceExtentEndBit = (sourceExtent.Index + sourceExtent.Length) * sourceUnitSize - 1;
                long targetExtentSkipCount;
                var targetExtentStartBlock =
                    (ulong) Math.DivRem((long) sourceExtentStartBit, (long) targetUnitSize,
                        out targetExtentSkipCount);

                // unless incomplete target blocks are set, include the extent only if it is aligned at both ends
                if (setIncomplete || (targetExtentSkipCount == 0 &&
                    (sourceExtentEndBit + 1) % targetUnitSize == 0))
                {
                    // Continuing that example, 2559 / 4096 - 0 + 1 = 1, so TranslateUnits sets
                    // target unit 0, while FloorTranslateUnits skips the extent because the
                    // remainder is not zero.
                    var targetExtentCount = sourceExtentEndBit / targetUnitSize - targetExtentStartBlock + 1;
                    resultBitmap.SetRange(targetExtentStartBlock, targetExtentCount, true);
                }
            }
            return resultBitmap;
        }

        /// <summary>
        /// Called by Load with the stored capacity and block size; it must discard any bits already
        /// set, because Load only ever sets bits afterwards.
        /// </summary>
        protected abstract void Recreate(ulong newCapacity, uint blockSize);
    }
}
