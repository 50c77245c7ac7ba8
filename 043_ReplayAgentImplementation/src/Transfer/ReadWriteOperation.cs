namespace Replay.Agent.Implementation.Transfer
{
    /// <summary>
    /// Read write operation representation
    /// </summary>
    public sealed class ReadWriteOperation
    {
        /// <summary>
        /// Gets or sets operation offset from the binary start.
        /// </summary>
        public ulong Offset { get; set; }

        /// <summary>
        /// Gets or sets operation length.
        /// </summary>
        public uint Length { get; set; }
        
        /// <summary>
        /// Gets or sets data.
        /// </summary>
        public byte[] Data { get; set; }

        /// <summary>
        ///  Flas which indicates that operation is ready for execution.
        /// </summary>
        public bool Initialized { get; set; }
    }
}
