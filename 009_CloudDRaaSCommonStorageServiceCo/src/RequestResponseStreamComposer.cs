/*
 * Builds and parses the binary streams exchanged with the storage service: dedupe keys, missing
 * block numbers, written and read block data, compressed data, and plain data. Each Compose method
 * writes a fixed-size header struct through a pointer into a newly allocated byte buffer, then
 * chains that header and the payload sections into one ComposedFastMemoryStream in a fixed order.
 * Each Parse method turns the input into one contiguous byte buffer with BufferFromStream,
 * overlays the header, checks its magic Guid, and slices the sections in the order the composer
 * wrote them, bounds-checking each one with EnsureWithinBuffer or GetSectionSize. Block-data and
 * compressed-data payloads go through the injected deduplicator: composing deduplicates them, and
 * the read and compressed parsers rebuild them.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Cloud.DRaaS.Common.Contracts.Nas.Internals;
using Cloud.DRaaS.Common.Contracts.Storage;
using Replay.Common.Containers.Contracts.Memory;
using Replay.Common.Containers.Implementation.Buffers;
using Replay.Common.Containers.Implementation.Memory;

namespace Cloud.DRaaS.Common.StorageService.Common
{
    /// <summary>
    /// Stateless apart from the two injected services, which every compose and parse method shares.
    /// Any change to a section's order or size in a Compose method must be mirrored in the matching
    /// Parse method, because the parsers locate sections only by running byte offsets.
    /// </summary>
    public class RequestResponseStreamComposer: IRequestResponseStreamComposer
    {
        #region Fields

        /// <summary>
        /// Deduplicates payloads on the compose side and rebuilds them on the parse side, driven by
        /// the per-block DedupeBlockMetadata carried in the stream.
        /// </summary>
        private readonly IDataStreamDeduplicator _dataStreamDeduplicator;
        /// <summary>
        /// Provides every header buffer, the contiguous parse buffer, and the re-typed section
        /// buffers built with TransformBuffer and TransformBufferInBytes.
        /// </summary>
        private readonly IMemoryAllocator _memoryAllocator;

        #endregion

        #region Constructors

        public RequestResponseStreamComposer(
            IDataStreamDeduplicator dataStreamDeduplicator,
            IMemoryAllocator memoryAllocator)
        {
            _dataStreamDeduplicator = dataStreamDeduplicator;
            _memoryAllocator = memoryAllocator;
        }

        #endregion

        #region IRequestResponseStreamComposer members

        /// <summary>
        /// Layout is a BlockDescriptorsStreamHeader followed by Blocks.ElementCount BlockDescriptor
        /// structs. StreamLength records the total so that BufferFromStream on the receiving side
        /// knows how many bytes to read. For example, with a 64-byte header and 10 descriptors of
        /// 16 bytes each, StreamLength = 64 + 160 = 224.
        /// </summary>
        public unsafe Stream ComposeDedupeKeysStream(DedupeKeysInfo dedupeKeysInfo)
        {
            int headerSize = sizeof(BlockDescriptorsStreamHeader);
            // sizeof gives an int, and the product with the element count is held as a long. Only
            // the final sum is narrowed to uint for the header.
            long dedupeKeysListSize = sizeof(BlockDescriptor) * dedupeKeysInfo.Blocks.ElementCount;
            var streamLength = (uint)(headerSize + dedupeKeysListSize);

            // The header buffer is exactly one struct in size. The struct's in-memory layout is
            // therefore the wire layout that the parser overlays later.
            var headerBuffer = _memoryAllocator.AllocateTypedBuffer<byte>((uint)headerSize);

            unsafe
            {
                var blockDescriptorsStreamHeader = (BlockDescriptorsStreamHeader*)headerBuffer.Ptr.ToPointer();
                // The magic Guid tags this stream as a block-descriptor stream, and
                // ParseDedupeKeysStream rejects any other value. StreamLength covers the header
                // plus all descriptors.
                blockDescriptorsStreamHeader->CommonStreamHeader = new CommonRequestStreamHeader
                {
                    Magic = BlockDescriptorsStreamHeader.MagicGuid,
                    FileHandle = dedupeKeysInfo.FileHandleId.ToStructure(),
                    StreamLength = streamLength
                };
                // The parser ignores BlocksCount and derives the descriptor count from the bytes
                // that follow the header.
                blockDescriptorsStreamHeader->BlocksCount = dedupeKeysInfo.Blocks.ElementCount;
                blockDescriptorsStreamHeader->OperationId = dedupeKeysInfo.OperationId;
                blockDescriptorsStreamHeader->IsRetry = dedupeKeysInfo.IsRetry;
            }

            var headerStream = new FastMemoryStream(headerBuffer, true);

            // Re-types the caller's Blocks buffer as BlockDescriptor elements from index 0 to
            // ElementCount. The descriptor section therefore holds exactly the number of bytes
            // counted in StreamLength.
            var blockDescriptorsBuffer = _memoryAllocator.TransformBuffer<BlockDescriptor>(
                dedupeKeysInfo.Blocks, 0, dedupeKeysInfo.Blocks.ElementCount);
            var blockDescriptorsStream = new FastMemoryStream(blockDescriptorsBuffer, true);

            // Sections are read in order: header first, then descriptors. ParseDedupeKeysStream
            // relies on the descriptors starting immediately after the header.
            return new ComposedFastMemoryStream(
                headerStream,
                blockDescriptorsStream);
        }

        /// <summary>
        /// Reverses ComposeDedupeKeysStream. The descriptor section is everything after the header
        /// rather than BlocksCount entries. A 224-byte buffer with a 64-byte header therefore
        /// yields a 160-byte descriptor range.
        /// </summary>
        public unsafe DedupeKeysInfo ParseDedupeKeysStream(Stream stream)
        {
            // The contiguous buffer is disposed when the method returns. By then Blocks has
            // already been derived from it.
            using (ITypedBuffer<byte> buffer = BufferFromStream(stream))
            {
                int headerSize = sizeof (BlockDescriptorsStreamHeader);
                // Must run before the pointer cast below. A buffer shorter than one header throws
                // InvalidOperationException instead of letting the code read past its end.
                EnsureWithinBuffer(buffer, 0, headerSize);

                DedupeKeysInfo dedupeKeysInfo;

                unsafe
                {
                    var blockDescriptorsStreamHeader = (BlockDescriptorsStreamHeader*)buffer.Ptr.ToPointer();

                    CommonRequestStreamHeader commonStreamHeader = blockDescriptorsStreamHeader->CommonStreamHeader;

                    // A stream composed for another message type has a different magic value and
                    // is refused here.
                    if (commonStreamHeader.Magic != BlockDescriptorsStreamHeader.MagicGuid)
                    {
                        throw new InvalidOperationException("Stream header has invalid magic value. Looks like " +
                                                            "the stream is corrupted");
                    }

                    // Starting from default leaves every member not assigned below at its default
                    // value.
                    dedupeKeysInfo = default(DedupeKeysInfo);
                    dedupeKeysInfo.FileHandleId = commonStreamHeader.FileHandle.ToFileHandleId();
                    dedupeKeysInfo.IsRetry = blockDescriptorsStreamHeader->IsRetry;
                    dedupeKeysInfo.OperationId = blockDescriptorsStreamHeader->OperationId;

                    // The byte length buffer.Size - headerSize cannot be negative, because
                    // EnsureWithinBuffer already proved the header fits. Zero trailing bytes gives
                    // an empty descriptor range.
                    dedupeKeysInfo.Blocks = _memoryAllocator.TransformBufferInBytes<BlockDescriptor>(
                        buffer,
                        (uint) headerSize,
                        (uint) ((long)buffer.Size - headerSize));
                }

                return dedupeKeysInfo;
            }
        }

        /// <summary>
        /// Same two-section layout as the dedupe-keys stream: a BlockNumbersStreamHeader, then
        /// ElementCount MissingBlockDescriptor structs. No file handle is written for this stream.
        /// </summary>
        public unsafe Stream ComposeMissingBlockNumbersStream(ITypedBuffer<MissingBlockDescriptor> blockNumbers,
            ulong operationId)
        {
            int headerSize = sizeof(BlockNumbersStreamHeader);
            long missingBlockNumbersSize = sizeof(MissingBlockDescriptor) * blockNumbers.ElementCount;
            var streamLength = (uint)(headerSize + missingBlockNumbersSize);

            var headerBuffer = _memoryAllocator.AllocateTypedBuffer<byte>((uint)headerSize);

            unsafe
            {
                var blockNumbersStreamHeader = (BlockNumbersStreamHeader*)headerBuffer.Ptr.ToPointer();
                // FileHandle is not assigned, so the object initializer leaves it at its default
                // value. A reader calling ReadFileHandleIdFromRequestStream on this stream gets
                // whatever ToFileHandleId makes of that default.
                blockNumbersStreamHeader->CommonStreamHeader = new CommonRequestStreamHeader
                {
                    Magic = BlockNumbersStreamHeader.MagicGuid,
                    StreamLength = streamLength
                };
                blockNumbersStreamHeader->BlocksCount = blockNumbers.ElementCount;
                blockNumbersStreamHeader->OperationId = operationId;
            }

            var headerStream = new FastMemoryStream(headerBuffer, true);

            // Re-types the caller's buffer over its full element range. The section size therefore
            // matches missingBlockNumbersSize used in StreamLength.
            var blockNumbersBuffer = _memoryAllocator.TransformBuffer<MissingBlockDescriptor>(
                blockNumbers, 0, blockNumbers.ElementCount);
            var blockNumbersStream = new FastMemoryStream(blockNumbersBuffer, true);

            return new ComposedFastMemoryStream(
                headerStream,
                blockNumbersStream);
        }

        /// <summary>
        /// Reverses ComposeMissingBlockNumbersStream. Only OperationId is taken from the header,
        /// and the descriptors are all bytes after the header; BlocksCount is not consulted.
        /// </summary>
        public unsafe MissingBlocksData ParseMissingBlockNumbersStream(Stream stream)
        {
            using (ITypedBuffer<byte> buffer = BufferFromStream(stream))
            {
                int headerSize = sizeof (BlockNumbersStreamHeader);
                // Guards the pointer cast: input shorter than a BlockNumbersStreamHeader throws
                // before any field is read.
                EnsureWithinBuffer(buffer, 0, headerSize);

                MissingBlocksData missingBlocksDescriptors;

                unsafe
                {
                    var blockNumbersStreamHeader = (BlockNumbersStreamHeader*)buffer.Ptr.ToPointer();

                    CommonRequestStreamHeader commonStreamHeader = blockNumbersStreamHeader->CommonStreamHeader;

                    if (commonStreamHeader.Magic != BlockNumbersStreamHeader.MagicGuid)
                    {
                        throw new InvalidOperationException("Stream header has invalid magic value. Looks like " +
                                                            "the stream is corrupted");
                    }

                    missingBlocksDescriptors = default(MissingBlocksData);
                    missingBlocksDescriptors.OperationId = blockNumbersStreamHeader->OperationId;

                    // The byte length is non-negative because the header check above passed. A
                    // stream holding only a header yields an empty descriptor buffer.
                    missingBlocksDescriptors.BlockDescriptors = _memoryAllocator.TransformBufferInBytes<MissingBlockDescriptor>(
                        buffer,
                        (uint) headerSize,
                        (uint) ((long)buffer.Size - headerSize));
                }

                return missingBlocksDescriptors;
            }
        }

        /// <summary>
        /// Overload for normal-format descriptors. It passes null for the ugly buffer, so the
        /// internal composer infers NasRecordType.Normal from which argument is non-null.
        /// </summary>
        public Stream ComposeBlocksDataStream(ITypedBuffer<NasRecordMetadataDescriptor> recordsMetadata, ITypedBuffer<byte> data,
            uint compressedDataSize, ulong operationId, FileHandleId fileHandleId, bool isRetry)
        {
            return ComposeBlocksDataStreamInternal(
                recordsMetadataNormal: recordsMetadata, 
                recordsMetadataUgly: null,
                data: data, 
                compressedDataSize: compressedDataSize, 
                operationId: operationId, 
                fileHandleId: fileHandleId, 
                isRetry: isRetry);
        }

        /// <summary>
        /// Ugly-format counterpart. With the normal buffer null, the internal composer writes
        /// NasRecordType.Ugly and sizes the descriptor section with
        /// NasUglyRecordMetadataDescriptor.
        /// </summary>
        public Stream ComposeBlocksDataStream(ITypedBuffer<NasUglyRecordMetadataDescriptor> recordsMetadata, ITypedBuffer<byte> data,
            uint compressedDataSize, ulong operationId, FileHandleId fileHandleId, bool isRetry)
        {
            return ComposeBlocksDataStreamInternal(
                recordsMetadataNormal: null,
                recordsMetadataUgly: recordsMetadata,
                data: data,
                compressedDataSize: compressedDataSize,
                operationId: operationId,
                fileHandleId: fileHandleId,
                isRetry: isRetry);
        }

        /// <summary>
        /// recordIds is optional. When it is null, the header's IsRecordIdsIncluded flag is false
        /// and no record-id section is emitted.
        /// </summary>
        public Stream ComposeReadBlocksDataStream(ITypedBuffer<NasRecordMetadata> recordsMetadata, 
            ITypedBuffer<byte> data, ITypedBuffer<NasRecordId> recordIds=null)
        {
            return ComposeReadBlocksDataStreamInternal(
                recordsMetadataNormal: recordsMetadata, 
                recordsMetadataUgly: null,
                recordIds: recordIds,
                data: data);
        }

        /// <summary>
        /// Ugly-format counterpart of the read composer. Record metadata is written as
        /// NasUglyRecordMetadata structs.
        /// </summary>
        public Stream ComposeReadBlocksDataStream(ITypedBuffer<NasUglyRecordMetadata> recordsMetadata, 
            ITypedBuffer<byte> data, ITypedBuffer<NasRecordId> recordIds=null)
        {
            return ComposeReadBlocksDataStreamInternal(
                recordsMetadataNormal: null,
                recordsMetadataUgly: recordsMetadata,
                recordIds: recordIds,
                data: data);
        }

        /// <summary>
        /// Expected layout: BlockDataStreamHeader, then RecordsCount record descriptors (normal or
        /// ugly size), then RecordsCount DedupeBlockMetadata entries, then DataLength payload
        /// bytes. Unlike the read and compressed parsers, this one returns the payload still in
        /// deduplicated form, together with its block metadata and DataLength as
        /// DeduplicatedDataSize.
        /// </summary>
        public unsafe WriteBlocksDataInfo ParseBlocksDataStream(Stream stream)
        {
            using (ITypedBuffer<byte> buffer = BufferFromStream(stream))
            {
                var result = default(WriteBlocksDataInfo);

                // offset always points at the next unread byte. Each section below advances it by
                // exactly the size it consumed.
                int offset = 0;
                int headerSize = sizeof (BlockDataStreamHeader);
                EnsureWithinBuffer(buffer, 0, headerSize);

                unsafe
                {
                    var blockMetadataStreamHeader = (BlockDataStreamHeader*) buffer.Ptr.ToPointer();
                    offset += headerSize;

                    if (blockMetadataStreamHeader->CommonStreamHeader.Magic != BlockDataStreamHeader.MagicGuid)
                    {
                        throw new InvalidOperationException("Stream header has invalid magic value. Looks like " +
                                                            "the stream is corrupted");
                    }

                    result.OperationId = blockMetadataStreamHeader->OperationId;
                    result.FileHandleId = blockMetadataStreamHeader->CommonStreamHeader.FileHandle.ToFileHandleId();
                    result.IsRetry = blockMetadataStreamHeader->IsRetry;
                    result.RecordType = blockMetadataStreamHeader->RecordType;

                    // The record type selects the element size for the descriptor section. For
                    // example, with RecordsCount 3 and a 40-byte descriptor, GetSectionSize
                    // returns 120 and offset moves 120 bytes forward.
                    if (blockMetadataStreamHeader->RecordType == NasRecordType.Normal)
                    {
                        int recordsDescriptorsSize = GetSectionSize(
                            buffer,
                            offset,
                            blockMetadataStreamHeader->RecordsCount,
                            sizeof(NasRecordMetadataDescriptor));

                        result.RecordsMetadataNormal = _memoryAllocator.TransformBufferInBytes<NasRecordMetadataDescriptor>(
                            buffer,
                            (uint) offset,
                            (uint) recordsDescriptorsSize);

                        offset += recordsDescriptorsSize;
                    }
                    else if (blockMetadataStreamHeader->RecordType == NasRecordType.Ugly)
                    {
                        int recordsDescriptorsSize = GetSectionSize(
                            buffer,
                            offset,
                            blockMetadataStreamHeader->RecordsCount,
                            sizeof(NasUglyRecordMetadataDescriptor));

                        result.RecordsMetadataUgly = _memoryAllocator.TransformBufferInBytes<NasUglyRecordMetadataDescriptor>(
                            buffer,
                            (uint)offset,
                            (uint)recordsDescriptorsSize);

                        offset += recordsDescriptorsSize;
                    }
                    else
                    {
                        // Any record type other than Normal or Ugly, including None, is rejected
                        // because the descriptor size would be unknown.
                        throw new InvalidOperationException(
                            String.Format(CultureInfo.InvariantCulture,
                                          "Unknown record type '{0}'", blockMetadataStreamHeader->RecordType));
                    }

                    // One DedupeBlockMetadata per record, so this section is also sized from
                    // RecordsCount and starts right after the descriptors.
                    int dedupeBlocksDescriptorsSize = GetSectionSize(
                        buffer,
                        offset,
                        blockMetadataStreamHeader->RecordsCount,
                        sizeof(DedupeBlockMetadata));

                    result.DedupeBlocksMetadata = _memoryAllocator.TransformBufferInBytes<DedupeBlockMetadata>(
                        buffer,
                        (uint)offset,
                        (uint)dedupeBlocksDescriptorsSize);

                    offset += dedupeBlocksDescriptorsSize;

                    // DataLength must fit in the bytes that remain. Any bytes beyond offset +
                    // DataLength are left unread.
                    EnsureWithinBuffer(buffer, offset, blockMetadataStreamHeader->DataLength);

                    // The payload is taken as-is. The header's IsDeduped flag is not used by this
                    // parser.
                    result.Data = _memoryAllocator.TransformBuffer<byte>(buffer, (uint)offset, 
                        blockMetadataStreamHeader->DataLength);
                    result.DeduplicatedDataSize = blockMetadataStreamHeader->DataLength;
                }

                return result;
            }
        }

        /// <summary>
        /// Expected layout: ReadBlockDataStreamHeader, record metadata, an optional record-id
        /// section, DedupeBlockMetadata entries, then DataLength bytes. Unlike
        /// ParseBlocksDataStream, the payload is rebuilt through the deduplicator before it is
        /// returned. A header-only stream from the null/null branch of the read composer has
        /// RecordsCount 0 and DataLength 0, so every section comes out empty.
        /// </summary>
        public unsafe ReadBlocksDataInfo ParseReadBlocksDataStream(Stream stream)
        {
            using (ITypedBuffer<byte> buffer = BufferFromStream(stream))
            {
                var result = default(ReadBlocksDataInfo);

                int offset = 0;
                int headerSize = sizeof (ReadBlockDataStreamHeader);
                EnsureWithinBuffer(buffer, 0, headerSize);

                unsafe
                {
                    var readBlockDataStreamHeader = (ReadBlockDataStreamHeader*)buffer.Ptr.ToPointer();
                    offset += headerSize;

                    if (readBlockDataStreamHeader->CommonStreamHeader.Magic != ReadBlockDataStreamHeader.MagicGuid)
                    {
                        throw new InvalidOperationException("Stream header has invalid magic value. Looks like " +
                                                            "the stream is corrupted");
                    }

                    // RecordType is copied before validation, but an unknown value still throws
                    // below before the result is returned.
                    result.RecordType = readBlockDataStreamHeader->RecordType;

                    if (readBlockDataStreamHeader->RecordType == NasRecordType.Normal)
                    {
                        int recordsMetadataSize = GetSectionSize(
                            buffer,
                            offset,
                            readBlockDataStreamHeader->RecordsCount,
                            sizeof(NasRecordMetadata));

                        result.RecordsMetadataNormal = _memoryAllocator.TransformBufferInBytes<NasRecordMetadata>(
                            buffer,
                            (uint)offset,
                            (uint)recordsMetadataSize);

                        offset += recordsMetadataSize;
                    }
                    else if (readBlockDataStreamHeader->RecordType == NasRecordType.Ugly)
                    {
                        int recordsMetadataSize = GetSectionSize(
                            buffer,
                            offset,
                            readBlockDataStreamHeader->RecordsCount,
                            sizeof(NasUglyRecordMetadata));

                        result.RecordsMetadataUgly = _memoryAllocator.TransformBufferInBytes<NasUglyRecordMetadata>(
                            buffer,
                            (uint)offset,
                            (uint)recordsMetadataSize);

                        offset += recordsMetadataSize;
                    }
                    else
                    {
                        throw new InvalidOperationException(
                            String.Format(CultureInfo.InvariantCulture,
                                "Unknown record type '{0}'", readBlockDataStreamHeader->RecordType));
                    }

                    // Record ids, when flagged, sit between record metadata and block metadata.
                    // They hold one NasRecordId per record, matching the order
                    // ComposeReadBlocksDataStreamInternal uses.
                    if (readBlockDataStreamHeader->IsRecordIdsIncluded)
                    {
                        int recordIdsSize = GetSectionSize(
                            buffer,
                            offset,
                            readBlockDataStreamHeader->RecordsCount,
                            sizeof(NasRecordId));

                        result.RecordIds = _memoryAllocator.TransformBufferInBytes<NasRecordId>(
                            buffer,
                            (uint)offset,
                            (uint)recordIdsSize);

                        offset += recordIdsSize;
                    }

                    // Block metadata always follows, with one entry per record, whether or not
                    // record ids were present.
                    int dedupeBlocksDescriptorsSize = GetSectionSize(
                        buffer,
                        offset,
                        readBlockDataStreamHeader->RecordsCount,
                        sizeof(DedupeBlockMetadata));

                    // The block metadata and raw payload slices live only for the rebuild call.
                    // Only RebuildDataStream's result is kept in the returned info.
                    using (var blocksMetadata =
                        _memoryAllocator.TransformBufferInBytes<DedupeBlockMetadata>(
                            buffer,
                            (uint)offset,
                            (uint)dedupeBlocksDescriptorsSize))
                    {
                        offset += dedupeBlocksDescriptorsSize;

                        // Verifies the declared payload fits after all metadata sections before it
                        // is sliced.
                        EnsureWithinBuffer(buffer, offset, readBlockDataStreamHeader->DataLength);

                        using (var data = _memoryAllocator.TransformBuffer<byte>(buffer, (uint)offset, 
                            readBlockDataStreamHeader->DataLength))
                        {
                            // Bundles the per-block metadata, the stored payload length and the
                            // IsDeduped flag. The deduplicator uses them to reconstruct the full
                            // data.
                            var deduplicatedStreamMetadata = new DedupeDataStreamMetadata(blocksMetadata,
                                readBlockDataStreamHeader->DataLength, readBlockDataStreamHeader->IsDeduped);

                            result.Data = _dataStreamDeduplicator.RebuildDataStream(deduplicatedStreamMetadata, data);
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Deduplicates the compressed bytes, then emits CompressedDataStreamHeader, record
        /// metadata, DedupeBlockMetadata, and the deduplicated bytes, in that order. Offset and
        /// length describe the original file range. The header's CompressedDataLength holds the
        /// deduplicated size, not compressedDataSize.
        /// </summary>
        public unsafe Stream ComposeCompressedDataStream(FileHandleId fileHandle, ulong offset, uint length, ITypedBuffer<byte> compressedData,
            uint compressedDataSize, ITypedBuffer<NasRecordMetadata> recordMetadata)
        {
            // The metadata is already NasRecordMetadata, so the cast delegate is the identity. The
            // deduplication result is disposed on return, after its metadata and data have been
            // turned into section buffers.
            using (var deduplicatedResult = _dataStreamDeduplicator.DeduplicateDataStream(
                    data: compressedData,
                    dataSize: compressedDataSize,
                    recordsMetadata: recordMetadata,
                    castMetadata: metadata => metadata))
            {
                DedupeDataStreamMetadata headerMetadata = deduplicatedResult.Metadata;
                ITypedBuffer<byte> dedupedData = deduplicatedResult.Data;

                int headerSize = sizeof(CompressedDataStreamHeader);

                // The deduplicated length, not the input size, is what the stream carries and what
                // the parser uses to slice the data section.
                uint dedupedDataSize = headerMetadata.DedupedStreamLength;

                int recordsMetadataSize = (int)recordMetadata.ElementCount *
                                          sizeof(NasRecordMetadata);

                // StreamLength counts one DedupeBlockMetadata per record.
                // ParseCompressedDataStream uses the same count to size that section.
                int recordsDescriptorsSize = sizeof(DedupeBlockMetadata) * (int)recordMetadata.ElementCount;

                // Example: a 64-byte header, 2 records of 32-byte metadata, 2 block entries of 16
                // bytes and 1000 deduplicated bytes give 64 + 64 + 32 + 1000 = 1160.
                uint streamLength = (uint)(headerSize + recordsMetadataSize + recordsDescriptorsSize + 
                    (long)dedupedDataSize);

                var headerBuffer = _memoryAllocator.AllocateTypedBuffer<byte>((uint)headerSize);

                unsafe
                {
                    var compressedDataStreamHeader = (CompressedDataStreamHeader*)headerBuffer.Ptr.ToPointer();

                    compressedDataStreamHeader->CommonStreamHeader = new CommonRequestStreamHeader
                    {
                        Magic = CompressedDataStreamHeader.MagicGuid,
                        FileHandle = fileHandle.ToStructure(),
                        StreamLength = streamLength
                    };
                    compressedDataStreamHeader->IsDeduped = headerMetadata.Deduped;
                    compressedDataStreamHeader->Offset = offset;
                    compressedDataStreamHeader->Length = length;
                    compressedDataStreamHeader->CompressedDataLength = dedupedDataSize;
                    compressedDataStreamHeader->RecordsCount = recordMetadata.ElementCount;
                }

                var headerBufferStream = new FastMemoryStream(headerBuffer, true);

                var recordMetadataBuffer = _memoryAllocator.TransformBuffer<NasRecordMetadata>(
                    recordMetadata, 0, recordMetadata.ElementCount);
                var recordMetadataBufferStream = new FastMemoryStream(recordMetadataBuffer, true);

                // The block metadata section comes from the deduplicator's output, not the
                // caller's input, and takes all of its entries.
                var blockMetadataBuffer = _memoryAllocator.TransformBuffer<DedupeBlockMetadata>(
                    headerMetadata.BlocksMetadata, 0, headerMetadata.BlocksMetadata.ElementCount);
                var blockMetadataBufferStream = new FastMemoryStream(blockMetadataBuffer, true);

                // Only the first dedupedDataSize bytes of the deduplicated buffer are taken,
                // matching CompressedDataLength in the header.
                var dedupedDataBuffer = _memoryAllocator.TransformBuffer<byte>(
                                                dedupedData,
                                                0,
                                                dedupedDataSize);

                var dedupedDataBufferStream = new FastMemoryStream(dedupedDataBuffer, true);

                return new ComposedFastMemoryStream(
                    headerBufferStream,
                    recordMetadataBufferStream,
                    blockMetadataBufferStream,
                    dedupedDataBufferStream
                    );
            }
        }

        /// <summary>
        /// Reverses ComposeCompressedDataStream. The record metadata slice is returned in Metadata.
        /// The block metadata and raw slices are disposed after the deduplicator rebuilds the data.
        /// CompressedDataLength reports the rebuilt size, not the header's stored length.
        /// </summary>
        public unsafe CompressedDataInfo ParseCompressedDataStream(Stream stream)
        {
            using (ITypedBuffer<byte> buffer = BufferFromStream(stream))
            {
                var result = default(CompressedDataInfo);

                int offset = 0;
                int headerSize = sizeof(CompressedDataStreamHeader);
                EnsureWithinBuffer(buffer, 0, headerSize);

                unsafe
                {
                    var compressedDataStreamHeader = (CompressedDataStreamHeader*)buffer.Ptr.ToPointer();
                    offset += headerSize;

                    CommonRequestStreamHeader commonStreamHeader = compressedDataStreamHeader->CommonStreamHeader;

                    if (commonStreamHeader.Magic != CompressedDataStreamHeader.MagicGuid)
                    {
                        throw new InvalidOperationException("Stream header has invalid magic value. Looks like " +
                                                            "the stream is corrupted");
                    }

                    // The record metadata section is sized from RecordsCount and bounds-checked
                    // before slicing; an oversized count throws.
                    long recordsMetadataSize = GetSectionSize(
                        buffer,
                        offset,
                        compressedDataStreamHeader->RecordsCount,
                        sizeof(NasRecordMetadata));

                    ITypedBuffer<NasRecordMetadata> recordsMetadata =
                            _memoryAllocator.TransformBufferInBytes<NasRecordMetadata>(
                                buffer,
                                (uint)offset,
                                (uint)recordsMetadataSize);

                    offset += (int) recordsMetadataSize;

                    long dedupeBlocksDescriptorsSize = GetSectionSize(
                        buffer,
                        offset,
                        compressedDataStreamHeader->RecordsCount,
                        sizeof(DedupeBlockMetadata));

                    using (ITypedBuffer<DedupeBlockMetadata> blocksMetadata =
                        _memoryAllocator.TransformBufferInBytes<DedupeBlockMetadata>(
                            buffer,
                            (uint)offset,
                            (uint)dedupeBlocksDescriptorsSize))
                    {
                        offset += (int) dedupeBlocksDescriptorsSize;

                        // The stored compressed length must fit in what is left after both
                        // metadata sections.
                        EnsureWithinBuffer(buffer, offset, compressedDataStreamHeader->CompressedDataLength);

                        using (ITypedBuffer<byte> data = _memoryAllocator.TransformBuffer<byte>(buffer, (uint)offset, 
                            compressedDataStreamHeader->CompressedDataLength))
                        {
                            var deduplicatedStreamMetadata = new DedupeDataStreamMetadata(blocksMetadata,
                                compressedDataStreamHeader->CompressedDataLength, compressedDataStreamHeader->IsDeduped);
                            ITypedBuffer<byte> dedupedData = _dataStreamDeduplicator.RebuildDataStream(
                                metadata: deduplicatedStreamMetadata,
                                deduplicatedStream: data);

                            result.FileHandleId = commonStreamHeader.FileHandle.ToFileHandleId();

                            result.OriginalDataOffset = compressedDataStreamHeader->Offset;
                            // The header's Length is narrowed to uint for the result.
                            result.OriginalDataLength = (uint)compressedDataStreamHeader->Length;
                            result.CompressedData = dedupedData;
                            // Taken from the rebuilt buffer, so it can differ from the header's
                            // CompressedDataLength when the stored data was deduplicated.
                            result.CompressedDataLength = dedupedData.Size;
                            result.Metadata = recordsMetadata;
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Reads only the common header at the start of the stream. The file handle is returned
        /// without checking any magic value. The whole buffer is handed back as a FastMemoryStream,
        /// so passing it to a Parse method later takes BufferFromStream's fast path instead of
        /// reading the source again.
        /// </summary>
        public unsafe FileHandleId ReadFileHandleIdFromRequestStream(Stream inputStream, out FastMemoryStream memoryStream)
        {
            var buffer = BufferFromStream(inputStream);

            // Nothing else references the buffer yet, so it is disposed here before the exception
            // is thrown.
            if ((long)buffer.Size < sizeof(CommonRequestStreamHeader))
            {
                buffer.Dispose();
                throw new InvalidOperationException("Stream is shorter than its header. Looks like " +
                                                    "the stream is corrupted");
            }

            unsafe
            {
                // Reads a CommonRequestStreamHeader from the first bytes, the same placement
                // BufferFromStream assumes for every stream.
                var header = (CommonRequestStreamHeader*)buffer.Ptr.ToPointer();
                memoryStream = new FastMemoryStream(buffer, true);
                return header->FileHandle.ToFileHandleId();
            }
        }

        /// <summary>
        /// Two sections: DataStreamHeader, then the caller's data buffer wrapped directly without
        /// TransformBuffer. Length and StreamLength come from the data's element count. For
        /// example, a 4096-byte data buffer gives StreamLength = headerSize + 4096.
        /// </summary>
        public unsafe Stream ComposeDataStreamUncompressed(FileHandleId fileHandle, ulong offset, ITypedBuffer<byte> data)
        {
            int headerSize = sizeof(DataStreamHeader);

            var headerBuffer = _memoryAllocator.AllocateTypedBuffer<byte>((uint)headerSize);

            unsafe
            {
                var dataStreamHeaderUncompressed = (DataStreamHeader*)headerBuffer.Ptr.ToPointer();
                dataStreamHeaderUncompressed->Offset = offset;
                dataStreamHeaderUncompressed->Length = data.ElementCount;
                dataStreamHeaderUncompressed->CommonStreamHeader = new CommonRequestStreamHeader
                {
                    Magic = DataStreamHeader.MagicGuid,
                    FileHandle = fileHandle.ToStructure(),
                    StreamLength = (uint)(headerSize + (long)data.ElementCount)
                };
            }

            var headerBufferStream = new FastMemoryStream(headerBuffer, true);

            var dataStream = new FastMemoryStream(data, true);

            return new ComposedFastMemoryStream(
                headerBufferStream,
                dataStream
                );
        }

        /// <summary>
        /// Reverses ComposeDataStreamUncompressed. The declared Length is bounds-checked before the
        /// magic check, so a truncated stream and a wrong-type stream both end in
        /// InvalidOperationException.
        /// </summary>
        public unsafe DataInfo ParseDataStreamUncompressed(Stream stream)
        {
            using (ITypedBuffer<byte> buffer = BufferFromStream(stream))
            {
                var result = default(DataInfo);

                int offset = 0;
                int headerSize = sizeof(DataStreamHeader);
                EnsureWithinBuffer(buffer, 0, headerSize);

                unsafe
                {
                    var dataStreamHeader = (DataStreamHeader*)buffer.Ptr.ToPointer();
                    offset += headerSize;

                    EnsureWithinBuffer(buffer, offset, (uint) dataStreamHeader->Length);

                    CommonRequestStreamHeader commonStreamHeader = dataStreamHeader->CommonStreamHeader;

                    if (commonStreamHeader.Magic != DataStreamHeader.MagicGuid)
                    {
                        throw new InvalidOperationException("Stream header has invalid magic value. Looks like " +
                                                            "the stream is corrupted");
                    }

                    // The data section is exactly Length bytes starting right after the header.
                    // Extra trailing bytes are ignored.
                    ITypedBuffer<byte> data = _memoryAllocator.TransformBuffer<byte>(buffer, (uint)offset, 
                        (uint) dataStreamHeader->Length);

                    result.FileHandleId = commonStreamHeader.FileHandle.ToFileHandleId();

                    result.OriginalDataOffset = dataStreamHeader->Offset;
                    result.OriginalDataLength = (uint)dataStreamHeader->Length;
                    result.Data = data;
                }

                return result;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Requires 0 &lt;= offset, 0 &lt;= length, and offset + length &lt;= Size, using long
        /// arithmetic so large uint lengths cannot wrap. For example, with Size 100, offset 90 and
        /// length 10 pass, while offset 90 and length 20 reach 110 and throw.
        /// </summary>
        private static void EnsureWithinBuffer(ITypedBuffer<byte> buffer, long offset, long length)
        {
            if (offset < 0 || length < 0 || offset + length > (long)buffer.Size)
            {
                throw new InvalidOperationException("Stream section exceeds the stream length. Looks like " +
                                                    "the stream is corrupted");
            }
        }

        /// <summary>
        /// Multiplies a header count by an element size as long and bounds-checks the result
        /// against the buffer. It also requires the section end to fit in int, because callers keep
        /// offsets as int. For example, count 3 with element size 24 gives 72.
        /// </summary>
        private static int GetSectionSize(ITypedBuffer<byte> buffer, int offset, long count, int elementSize)
        {
            long size = count * elementSize;
            EnsureWithinBuffer(buffer, offset, size);
            if (offset + size > int.MaxValue)
            {
                throw new InvalidOperationException("Stream section exceeds the stream length. Looks like " +
                                                    "the stream is corrupted");
            }

            return (int)size;
        }

        /// <summary>
        /// A FastMemoryStream is reused as is over its full Length, without reading its header. Any
        /// other stream is read from its current position: first exactly one
        /// CommonRequestStreamHeader, then StreamLength bytes in total, all copied into a newly
        /// allocated buffer. Truncated input or a StreamLength below the header size throws
        /// InvalidOperationException.
        /// </summary>
        private unsafe ITypedBuffer<byte> BufferFromStream(Stream stream)
        {
            var fastStream = stream as FastMemoryStream;
            if (fastStream!=null)
            {
                return _memoryAllocator.TransformBuffer<byte>(fastStream.UnsafeUnderlyingBuffer, 
                    0, (uint)fastStream.Length);
            }

            int requestStreamHeaderSize = sizeof(CommonRequestStreamHeader);

            byte[] headerData = new byte[requestStreamHeaderSize];
            int read = 0;
            // Stream.Read may return fewer bytes than requested, so the loop continues until the
            // whole header is read. A return of 0 means the stream ended early.
            while (read < requestStreamHeaderSize)
            {
                int currentRead = stream.Read(headerData, read, requestStreamHeaderSize-read);
                if (currentRead <= 0)
                {
                    throw new InvalidOperationException("Cannot read stream header from from stream");
                }

                read += currentRead;
            }

            uint streamSize;

            // The array is pinned so the pointer cast stays valid while StreamLength is read.
            using (Replay.Common.Containers.Contracts.Buffers.IBuffer pinnedHeader = headerData.Pin())
            {
                var requestStreamHeader = (CommonRequestStreamHeader*) pinnedHeader.Ptr.ToPointer();

                streamSize = requestStreamHeader->StreamLength;
            }

            // A declared length smaller than its own header cannot describe a valid stream, and is
            // rejected before allocating.
            if (streamSize < requestStreamHeaderSize)
            {
                throw new InvalidOperationException("Stream header has invalid stream length. Looks like " +
                                                    "the stream is corrupted");
            }

            ITypedBuffer<byte> buffer = _memoryAllocator.AllocateTypedBuffer<byte>(streamSize);

            MemoryHelpers.TypedBufferSafeAction(
                () =>
                {
                    using (var fastMemoryStream = new FastMemoryStream(buffer, false))
                    {
                        // The header bytes already consumed from the source are written first, so
                        // the buffer holds the complete stream from byte 0.
                        fastMemoryStream.Write(headerData, 0, read);

                        // When StreamLength equals the header size, the header is the whole stream
                        // and nothing else is copied.
                        if ((uint)read != streamSize)
                        {
                            stream.CopyTo(fastMemoryStream);

                            // Position reaches streamSize only when the source supplied every
                            // declared byte. A shorter source throws here.
                            if (fastMemoryStream.Position != streamSize)
                            {
                                throw new InvalidOperationException("Stream ended before its declared length. Looks like " +
                                                                    "the stream is corrupted");
                            }
                        }
                    }
                },
                buffer);

            return buffer;
        }

        /// <summary>
        /// Deduplicates the payload using the record metadata pulled from each descriptor, then
        /// emits BlockDataStreamHeader, descriptors, DedupeBlockMetadata, and the deduplicated
        /// bytes. This is the layout ParseBlocksDataStream slices. Callers pass exactly one of the
        /// two descriptor buffers.
        /// </summary>
        private unsafe Stream ComposeBlocksDataStreamInternal(ITypedBuffer<NasRecordMetadataDescriptor> recordsMetadataNormal,
            ITypedBuffer<NasUglyRecordMetadataDescriptor> recordsMetadataUgly,
            ITypedBuffer<byte> data,
            uint compressedDataSize, ulong operationId, FileHandleId fileHandleId, bool isRetry)
        {
            // The lambdas extract RecordMetadataProperty so the deduplicator sees plain record
            // metadata whatever the descriptor format is.
            DeduplicatedStreamData deduplicatedResult =
                recordsMetadataNormal!=null 
                ? 
                _dataStreamDeduplicator.DeduplicateDataStream(
                    data: data,
                    dataSize: compressedDataSize,
                    recordsMetadata: recordsMetadataNormal,
                    castMetadata: descriptor => descriptor.RecordMetadataProperty)
                :
                _dataStreamDeduplicator.DeduplicateDataStream(
                    data: data,
                    dataSize: compressedDataSize,
                    recordsMetadata: recordsMetadataUgly,
                    castMetadata: descriptor => descriptor.RecordMetadataProperty);

            using (deduplicatedResult)
            {
                DedupeDataStreamMetadata headerMetadata = deduplicatedResult.Metadata;
                ITypedBuffer<byte> deduplicatedData = deduplicatedResult.Data;

                // The record type is chosen by which descriptor buffer is non-null and written
                // into the header, so the parser knows which descriptor size to use.
                var nasRecordType = recordsMetadataNormal != null
                    ? NasRecordType.Normal
                    : recordsMetadataUgly != null
                        ? NasRecordType.Ugly
                        : NasRecordType.None;

                int recordDescriptorSizeInBytes;

                switch (nasRecordType)
                {
                    case NasRecordType.Normal:
                        recordDescriptorSizeInBytes = sizeof(NasRecordMetadataDescriptor);
                        break;
                    case NasRecordType.Ugly:
                        recordDescriptorSizeInBytes = sizeof(NasUglyRecordMetadataDescriptor);
                        break;
                    default:
                        recordDescriptorSizeInBytes = 0;
                        break;
                }

                // The record count comes from whichever descriptor buffer was supplied. It sizes
                // both the descriptor section and the block metadata section.
                uint recordsCount = recordsMetadataNormal != null
                    ? recordsMetadataNormal.ElementCount
                    : recordsMetadataUgly.ElementCount;

                int headerSize = sizeof(BlockDataStreamHeader);
                int recordsDescriptorsSize = recordDescriptorSizeInBytes * (int)recordsCount;
                int dedupeBlocksDescriptorsSize = sizeof(DedupeBlockMetadata) * (int)recordsCount;

                // Example: a 64-byte header, 3 records with 40-byte descriptors, 3 block entries
                // of 16 bytes and 500 deduplicated bytes give 64 + 120 + 48 + 500 = 732.
                uint streamLength = 
                    (uint)(headerSize + recordsDescriptorsSize + dedupeBlocksDescriptorsSize + 
                    (long)headerMetadata.DedupedStreamLength);

                var headerBuffer = _memoryAllocator.AllocateTypedBuffer<byte>((uint)headerSize);

                unsafe
                {
                    var blockMetadataStreamHeader = (BlockDataStreamHeader*)headerBuffer.Ptr.ToPointer();
                    blockMetadataStreamHeader->CommonStreamHeader = new CommonRequestStreamHeader
                    {
                        Magic = BlockDataStreamHeader.MagicGuid,
                        FileHandle = fileHandleId.ToStructure(),
                        StreamLength = streamLength
                    };
                    blockMetadataStreamHeader->RecordsCount = recordsCount;
                    // DataLength is the deduplicated length. ParseBlocksDataStream slices the
                    // payload by it and reports it as DeduplicatedDataSize.
                    blockMetadataStreamHeader->DataLength = headerMetadata.DedupedStreamLength;
                    blockMetadataStreamHeader->OperationId = operationId;
                    blockMetadataStreamHeader->IsRetry = isRetry;
                    // IsDeduped records whether the deduplicator actually changed the data.
                    blockMetadataStreamHeader->IsDeduped = headerMetadata.Deduped;
                    blockMetadataStreamHeader->RecordType = nasRecordType;
                }

                var headerBufferStream = new FastMemoryStream(headerBuffer, true);

                IBuffer recordMetadataBuffer;

                // Re-types the selected descriptor buffer over all its elements. The unknown-type
                // branch throws instead of emitting a stream with no descriptor section.
                if (nasRecordType == NasRecordType.Normal)
                {
                    recordMetadataBuffer = _memoryAllocator.TransformBuffer<NasRecordMetadataDescriptor>(
                        recordsMetadataNormal, 0, recordsMetadataNormal.ElementCount);
                }
                else if (nasRecordType == NasRecordType.Ugly)
                {
                    recordMetadataBuffer = _memoryAllocator.TransformBuffer<NasUglyRecordMetadataDescriptor>(
                        recordsMetadataUgly, 0, recordsMetadataUgly.ElementCount);
                }
                else
                {
                    throw new InvalidOperationException(
                        String.Format(CultureInfo.InvariantCulture,
                            "Unknown record type '{0}'", nasRecordType));
                }

                var recordMetadataBufferStream = new FastMemoryStream(recordMetadataBuffer, true);

                var blockMetadataBuffer = _memoryAllocator.TransformBuffer<DedupeBlockMetadata>(
                    headerMetadata.BlocksMetadata, 0, headerMetadata.BlocksMetadata.ElementCount);
                var blockMetadataBufferStream = new FastMemoryStream(blockMetadataBuffer, true);

                // Only DedupedStreamLength bytes are taken, which keeps the payload in step with
                // DataLength and StreamLength.
                var dedupedDataBuffer = _memoryAllocator.TransformBuffer<byte>(
                    deduplicatedData,
                    0,
                    headerMetadata.DedupedStreamLength);
                var dedupedDataBufferStream = new FastMemoryStream(dedupedDataBuffer, true);

                return new ComposedFastMemoryStream(
                    headerBufferStream,
                    recordMetadataBufferStream,
                    blockMetadataBufferStream,
                    dedupedDataBufferStream
                    );
            }
        }

        /// <summary>
        /// Builds the stream ParseReadBlocksDataStream consumes: header, record metadata, optional
        /// record ids, DedupeBlockMetadata, and deduplicated data. With both metadata buffers null,
        /// it returns a header-only stream with zero records and zero data.
        /// </summary>
        private unsafe Stream ComposeReadBlocksDataStreamInternal(ITypedBuffer<NasRecordMetadata> recordsMetadataNormal, 
            ITypedBuffer<NasUglyRecordMetadata> recordsMetadataUgly, ITypedBuffer<NasRecordId> recordIds,
            ITypedBuffer<byte> data)
        {
            // With no records at all, the header-only stream has StreamLength equal to its header
            // size, so BufferFromStream on the reader copies nothing after the header.
            if (recordsMetadataNormal == null && recordsMetadataUgly == null)
            {
                int headerSizeBytesOnly = sizeof(ReadBlockDataStreamHeader);

                uint streamLengthBytesOnly = (uint)headerSizeBytesOnly;

                var headerBufferBytesOnly = _memoryAllocator.AllocateTypedBuffer<byte>((uint)headerSizeBytesOnly);
                var readBlockDataStreamHeaderBytesOnly = (ReadBlockDataStreamHeader*)headerBufferBytesOnly.Ptr.ToPointer();
                readBlockDataStreamHeaderBytesOnly->CommonStreamHeader = new CommonRequestStreamHeader
                {
                    Magic = ReadBlockDataStreamHeader.MagicGuid,
                    StreamLength = streamLengthBytesOnly
                };
                readBlockDataStreamHeaderBytesOnly->IsDeduped = false;
                readBlockDataStreamHeaderBytesOnly->IsRecordIdsIncluded = false;
                readBlockDataStreamHeaderBytesOnly->RecordsCount = 0;
                readBlockDataStreamHeaderBytesOnly->DataLength = 0;
                // The record type is set to Normal so the parser accepts the header. With
                // RecordsCount 0 the chosen size has no effect.
                readBlockDataStreamHeaderBytesOnly->RecordType = NasRecordType.Normal;

                var headerBufferStreamBytesOnly = new FastMemoryStream(headerBufferBytesOnly, true);

                return new ComposedFastMemoryStream(
                    headerBufferStreamBytesOnly
                    );
            }

            // The payload size is the sum of the records' compressed sizes, so only those bytes of
            // data are deduplicated. For example, records of 100 and 250 bytes give 350.
            uint dataSize = recordsMetadataNormal != null
                ? (uint)recordsMetadataNormal.Sum(x => x.CompressedSizeProperty)
                : (uint)recordsMetadataUgly.Sum(x => x.CompressedSizeProperty);

            using (DeduplicatedStreamData deduplicatedResult =
                recordsMetadataNormal != null
                    ?
                    _dataStreamDeduplicator.DeduplicateDataStream(
                        data: data,
                        dataSize: dataSize,
                        recordsMetadata: recordsMetadataNormal,
                        castMetadata: metadata => metadata)
                    :
                    _dataStreamDeduplicator.DeduplicateDataStream(
                        data: data,
                        dataSize: dataSize,
                        recordsMetadata: recordsMetadataUgly,
                        castMetadata: metadata => metadata))
            {
                DedupeDataStreamMetadata headerMetadata = deduplicatedResult.Metadata;
                ITypedBuffer<byte> deduplicatedData = deduplicatedResult.Data;

                var nasRecordType = recordsMetadataNormal != null
                    ? NasRecordType.Normal
                    : recordsMetadataUgly != null
                        ? NasRecordType.Ugly
                        : NasRecordType.None;

                int recordDescriptorSizeInBytes;

                switch (nasRecordType)
                {
                    case NasRecordType.Normal:
                        recordDescriptorSizeInBytes = sizeof(NasRecordMetadata);
                        break;
                    case NasRecordType.Ugly:
                        recordDescriptorSizeInBytes = sizeof(NasUglyRecordMetadata);
                        break;
                    default:
                        recordDescriptorSizeInBytes = 0;
                        break;
                }

                // From here on dataSize is the deduplicated length. It feeds both DataLength and
                // StreamLength.
                dataSize = headerMetadata.DedupedStreamLength;

                uint recordsCount = recordsMetadataNormal != null
                    ? recordsMetadataNormal.ElementCount
                    : recordsMetadataUgly.ElementCount;

                int headerSize = sizeof(ReadBlockDataStreamHeader);
                int recordsDescriptorsSize = recordDescriptorSizeInBytes * (int)recordsCount;
                // Computed as a long because it is multiplied from the record-id count. It is zero
                // when no ids are passed.
                long recordIdsSize = recordIds == null
                    ? 0
                    : recordIds.ElementCount*sizeof(NasRecordId);
                int dedupeBlocksDescriptorsSize = sizeof(DedupeBlockMetadata) * (int) recordsCount;

                // Example: a 48-byte header, 2 records of 32-byte metadata, 2 block entries of 16
                // bytes, 300 deduplicated bytes and 2 record ids of 8 bytes give 48 + 64 + 32 +
                // 300 + 16 = 460.
                uint streamLength = (uint)(
                    headerSize + recordsDescriptorsSize + dedupeBlocksDescriptorsSize + (long)dataSize + recordIdsSize);

                var recordIdsIncluded = recordIds != null;

                var headerBuffer = _memoryAllocator.AllocateTypedBuffer<byte>((uint)headerSize);

                unsafe
                {
                    var readBlockDataStreamHeader = (ReadBlockDataStreamHeader*) headerBuffer.Ptr.ToPointer();
                    readBlockDataStreamHeader->CommonStreamHeader = new CommonRequestStreamHeader
                    {
                        Magic = ReadBlockDataStreamHeader.MagicGuid,
                        StreamLength = streamLength
                    };
                    readBlockDataStreamHeader->IsDeduped = headerMetadata.Deduped;
                    readBlockDataStreamHeader->IsRecordIdsIncluded = recordIdsIncluded;
                    readBlockDataStreamHeader->RecordsCount = recordsCount;
                    readBlockDataStreamHeader->DataLength = dataSize;
                    readBlockDataStreamHeader->RecordType = nasRecordType;
                }

                var headerBufferStream = new FastMemoryStream(headerBuffer, true);

                // The normal path: all sections are emitted from the real buffers. The record-id
                // section, when present, goes between record metadata and block metadata, matching
                // the parser's reading order.
                if (recordsCount > 0)
                {
                    IBuffer recordMetadataBuffer;

                    if (nasRecordType == NasRecordType.Normal)
                    {
                        recordMetadataBuffer = _memoryAllocator.TransformBuffer<NasRecordMetadata>(
                            recordsMetadataNormal, 0, recordsMetadataNormal.ElementCount);
                    }
                    else if (nasRecordType == NasRecordType.Ugly)
                    {
                        recordMetadataBuffer = _memoryAllocator.TransformBuffer<NasUglyRecordMetadata>(
                            recordsMetadataUgly, 0, recordsMetadataUgly.ElementCount);
                    }
                    else
                    {
                        throw new InvalidOperationException(
                            String.Format(CultureInfo.InvariantCulture,
                                "Unknown record type '{0}'", nasRecordType));
                    }

                    var blockMetadataBuffer = _memoryAllocator.TransformBuffer<DedupeBlockMetadata>(
                        headerMetadata.BlocksMetadata, 0, headerMetadata.BlocksMetadata.ElementCount);
                    var recordMetadataBufferStream = new FastMemoryStream(recordMetadataBuffer, true);
                    var blockMetadataBufferStream = new FastMemoryStream(blockMetadataBuffer, true);

                    var dedupedDataBuffer = _memoryAllocator.TransformBuffer<byte>(
                        deduplicatedData,
                        0,
                        headerMetadata.DedupedStreamLength);
                    var dedupedDataBufferStream = new FastMemoryStream(dedupedDataBuffer, true);

                    if (recordIdsIncluded)
                    {
                        var recordIdsBuffer = _memoryAllocator.TransformBuffer<NasRecordId>(
                            recordIds, 0, recordIds.ElementCount);
                        var recordIdsBufferStream = new FastMemoryStream(recordIdsBuffer, true);

                        return new ComposedFastMemoryStream(
                            headerBufferStream,
                            recordMetadataBufferStream,
                            recordIdsBufferStream,
                            blockMetadataBufferStream,
                            dedupedDataBufferStream
                            );
                    }

                    return new ComposedFastMemoryStream(
                        headerBufferStream,
                        recordMetadataBufferStream,
                        blockMetadataBufferStream,
                        dedupedDataBufferStream
                        );
                }

                // With metadata supplied but zero records, the body after the header is a newly
                // allocated buffer of StreamLength - headerSize bytes, rather than the
                // deduplicated data. The stream length still matches what the header declares.
                var bufferStream = new FastMemoryStream(
                    _memoryAllocator.AllocateTypedBuffer<byte>((uint)((long)streamLength-headerSize)),
                    true);

                return new ComposedFastMemoryStream(
                    headerBufferStream,
                    bufferStream
                    );
            }
        }

        #endregion
    }
}
