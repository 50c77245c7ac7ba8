/*
 * Locates one piece of an RMAN backup as an offset and size within a named file, along with its
 * tag. A collection contract groups the pieces of a backup.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Oracle.Rman
{
    [DataContract(Name = "rmanBackupPiece", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class RmanBackupPiece
    {
        [DataMember(Name = "fileName", Order = 1)]
        public string FileName { get; set; }

        /// <summary>
        /// Offset and Size are unsigned 64-bit values, so neither can be negative.
        /// </summary>
        [DataMember(Name = "offset", Order = 2)]
        public ulong Offset { get; set; }

        [DataMember(Name = "size", Order = 3)]
        public ulong Size { get; set; }

        [DataMember(Name = "tag", Order = 4)]
        public string Tag { get; set; }
    }

    /// <summary>
    /// Items serialize as "rmanBackupPiece" elements inside a "rmanBackupPieceCollection".
    /// </summary>
    [CollectionDataContract(Name = "rmanBackupPieceCollection", ItemName = "rmanBackupPiece", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class RmanBackupPieceCollection : Collection<RmanBackupPiece>
    {
        public RmanBackupPieceCollection()
        {
        }

        /// <summary>
        /// Wraps the given list instead of copying it.
        /// </summary>
        public RmanBackupPieceCollection(IList<RmanBackupPiece> list) : base(list)
        {
        }
    }
}
