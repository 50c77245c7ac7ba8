namespace Replay.Core.Contracts.DedupeVolumeManager
{
    /// <summary>
    /// Represents the data to be read by the volume manager.
    /// </summary>
    public class ReadOperation
    {
        #region Constructors and Destructors

        /// <summary>Initializes a new instance of the <see cref="ReadOperation" /> class.</summary>
        public ReadOperation()
        {
            // Each instance allocates a fixed 8 MiB buffer (8 * 1024 * 1024 = 8,388,608 bytes)
            // whatever Length says; a Length above that cannot fit in Data.
            this.Data = new byte[1024 * 1024 * 8];
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the offset to the first byte of the field to read. The volume offset is the target of all volume manager read operations and is used to locate the data.
        /// </summary>
        /// <value>
        /// The offset.
        /// </value>
        public ulong Offset { get; set; }

        /// <summary>
        /// Gets or sets the length of the field to read.
        /// </summary>
        /// <value>
        /// The length.
        /// </value>
        public ulong Length { get; set; }

        /// <summary>
        /// Gets the field to read.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        public byte[] Data { get; private set; }

        #endregion
    }
}
