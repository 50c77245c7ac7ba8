namespace Cloud.DRaaS.Common.Contracts.Nas.Internals
{
    /// <summary>
    /// Metadata of a stored record as the deduplication of a record stream reads it.
    /// </summary>
    public interface INasRecordMetadata
    {
        /// <summary>
        /// Bytes that the record takes in the stream.
        /// </summary>
        uint CompressedSizeProperty { get; }
    }
}
