using System.Diagnostics.CodeAnalysis;


namespace Replay.Common.Contracts.Metadata.Oracle.Enums
{
    /// <summary>
    /// Corrupted property of Database File Integrity (V$DATABASE_BLOCK_CORRUPTION)
    /// </summary>
    /// <remarks>
    /// This column contains three possible values:
    /// 
    /// Value Description
    /// INTACT If the block is intact with respect to its checksum, if it has been formatted, and if it contains data, then the value is FALSE.
    /// CORRUPT If the block is corrupted, then the value is TRUE.To fix the block, you can use RMAN to recover either the affected datafile or the data block.
    /// NOCHECKSUM If the block has not been recently scanned, then Oracle Database does not know the value of this column.
    /// </remarks>
	[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    public enum FileIntegrityState
    {
        /// <summary>
        /// The state is unknown.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// The object is intact.
        /// </summary>
        Intact = 1,
        /// <summary>
        /// The object is corrupted.
        /// </summary>
        Corrupted = 2
    }
}
