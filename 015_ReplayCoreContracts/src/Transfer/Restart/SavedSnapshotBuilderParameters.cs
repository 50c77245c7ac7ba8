using System;

namespace Replay.Core.Contracts.Transfer.Restart
{
    /// <summary>
    /// Represents object with parameters needed to construct SavedSnapshot object. 
    /// </summary>
    public class SavedSnapshotBuilderParameters
    {
        public string DisplayName { get; set; }
        /// <summary>
        /// Used as stated by name; this type holds only values and checks none of them.
        /// </summary>
        public Guid TevoId { get; set; }
        public bool IsBase { get; set; }
        public string EncryptionKeyId { get; set; }
        public Guid RepositoryId { get; set; }
    }
}
