/*
 * Derives DVM-style RecordMetadata for a data block by hashing its bytes: MD5 fills the two
 * dedupe-hash keys, SHA-256 fills the four integrity-checksum keys, and both size fields get the
 * block length. The two public overloads take an IBuffer or a raw pointer with a length. They go
 * through private helpers that hash into a new byte array sized by the hashing library's
 * constants, then pin that array and read it as a DedupeKey or ChecksumKey struct.
 * CalculateBogusRecordIdFromRecordMetadata folds the six key words of such metadata into one
 * ulong.
 */
using System;
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Common.Containers.Implementation.Buffers;
using Replay.Common.O3E.Phantom.Contracts.DvmCompatibility;
using Replay.Core.Contracts.DedupeVolumeManager;
using Replay.Common.O3E.Phantom.Implementation.HashAlgorithms;

namespace Replay.Common.O3E.Phantom.Implementation.Internal.DvmCompatibility
{
    public sealed class DvmToO3EMathHelper : IDvmToO3EMathHelper
    {
        public ulong CalculateBogusRecordIdFromRecordMetadata(RecordMetadata recordMetadata)
        {
            // The id comes from XOR, so the order of the six words does not matter, and any bit
            // flipped in one word flips the same bit of the id. The seed 17 only shifts the result
            // by that constant.
            return 17 ^ recordMetadata.DedupeHash.Key1 ^ recordMetadata.DedupeHash.Key2 ^ recordMetadata.IntegrityChecksum.Key1 ^ recordMetadata.IntegrityChecksum.Key2 ^ recordMetadata.IntegrityChecksum.Key3 ^ recordMetadata.IntegrityChecksum.Key4;
        }

        public unsafe RecordMetadata CreateBogusRecordMetadataForDataBlock(IBuffer<byte> dataBlock)
        {
            // Size and TrueSizeAndMode both get the raw byte length of the block, unmodified.
            var result = new RecordMetadata { Size = dataBlock.Length, TrueSizeAndMode = dataBlock.Length };
            // The hash array stays pinned only for this block, so every key word must be copied
            // out before the using ends.
            using (var resultPtr = CalculateRecordBogusDedupeKeyBuffer(dataBlock).Pin())
            {
                // Reinterpreting the array as a DedupeKey requires the MD5 output array to be at
                // least as large as that struct.
                var dvmDedupeKeyPtr = (DedupeKey*)resultPtr.Ptr.ToPointer();
                result.DedupeHash.Key1 = dvmDedupeKeyPtr->Key1;
                result.DedupeHash.Key2 = dvmDedupeKeyPtr->Key2;
            }

            using (var resultPtr = CalculateRecordDvmChecksumBuffer(dataBlock).Pin())
            {
                var dvmChecksumKeyPtr = (ChecksumKey*)resultPtr.Ptr.ToPointer();
                result.IntegrityChecksum.Key1 = dvmChecksumKeyPtr->Key1;
                result.IntegrityChecksum.Key2 = dvmChecksumKeyPtr->Key2;
                result.IntegrityChecksum.Key3 = dvmChecksumKeyPtr->Key3;
                result.IntegrityChecksum.Key4 = dvmChecksumKeyPtr->Key4;
            }

            return result;
        }

        /// <summary>
        /// The caller must keep at least length readable bytes at dataBlock for the whole call,
        /// because both hashes read straight from that address.
        /// </summary>
        public unsafe RecordMetadata CreateBogusRecordMetadataForDataBlock(IntPtr dataBlock, uint length)
        {
            var result = new RecordMetadata { Size = length, TrueSizeAndMode = length };
            using (var resultPtr = CalculateRecordBogusDedupeKeyBuffer(dataBlock, length).Pin())
            {
                var dvmDedupeKeyPtr = (DedupeKey*)resultPtr.Ptr.ToPointer();
                result.DedupeHash.Key1 = dvmDedupeKeyPtr->Key1;
                result.DedupeHash.Key2 = dvmDedupeKeyPtr->Key2;
            }

            using (var resultPtr = CalculateRecordDvmChecksumBuffer(dataBlock, length).Pin())
            {
                var dvmChecksumKeyPtr = (ChecksumKey*)resultPtr.Ptr.ToPointer();
                result.IntegrityChecksum.Key1 = dvmChecksumKeyPtr->Key1;
                result.IntegrityChecksum.Key2 = dvmChecksumKeyPtr->Key2;
                result.IntegrityChecksum.Key3 = dvmChecksumKeyPtr->Key3;
                result.IntegrityChecksum.Key4 = dvmChecksumKeyPtr->Key4;
            }

            return result;
        }

        private static byte[] CalculateRecordBogusDedupeKeyBuffer(IBuffer<byte> dataBlock)
        {
            // Hashing starts at StartingOffset inside the pinned storage, so only the buffer's
            // visible window of Length bytes is hashed and not the whole backing array.
            using (var dataBlockPtr = dataBlock.Pin(false))
            {
                return CalculateMd5Hash(IntPtr.Add(dataBlockPtr.Ptr, (int)dataBlock.StartingOffset), dataBlock.Length);
            }
        }

        private static byte[] CalculateRecordBogusDedupeKeyBuffer(IntPtr dataBlock, uint length)
        {
            return CalculateMd5Hash(dataBlock, length);
        }

        private static byte[] CalculateRecordDvmChecksumBuffer(IBuffer<byte> dataBlock)
        {
            using (var dataBlockPtr = dataBlock.Pin(false))
            {
                return CalculateSha256Hash(IntPtr.Add(dataBlockPtr.Ptr, (int)dataBlock.StartingOffset), dataBlock.Length);
            }
        }

        private static byte[] CalculateRecordDvmChecksumBuffer(IntPtr dataBlock, uint length)
        {
            return CalculateSha256Hash(dataBlock, length);
        }

        private static byte[] CalculateMd5Hash(IntPtr dataBlock, uint size)
        {
            // The output array is sized by the library constant, and its pinned size is passed on
            // so the native hash knows how much room it may fill.
            var result = new byte[HashAlgorithmsNet.MD5HashLength];
            using (var resultPtr = result.Pin())
            {
                HashAlgorithmsNet.CalculateMD5Hash(dataBlock, size, resultPtr.Ptr, (uint)resultPtr.Size);
            }

            return result;
        }

        private static byte[] CalculateSha256Hash(IntPtr dataBlock, uint size)
        {
            // Same pattern as the MD5 helper, with the SHA-256 output length.
            var result = new byte[HashAlgorithmsNet.Sha256HashLength];
            using (var resultPtr = result.Pin())
            {
                HashAlgorithmsNet.CalculateSha256Hash(dataBlock, size, resultPtr.Ptr, (uint)resultPtr.Size);
            }

            return result;
        }
    }
}
