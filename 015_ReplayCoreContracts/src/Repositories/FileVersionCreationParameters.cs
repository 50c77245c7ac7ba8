/*
 * Extends file version parameters with a parent version number and optional base and index file
 * ids, copying the six inherited settings from an existing parameter object when constructed.
 */
using System;

namespace Replay.Core.Contracts.Repositories
{
    public class FileVersionCreationParameters : FileVersionParameters
    {
        /// <summary>
        /// The parameters argument must not be null, since its members are read directly.
        /// </summary>
        public FileVersionCreationParameters(FileVersionParameters parameters, UInt64 parentVersionNumber, UInt64? baseRpfsFileId, UInt64? indexFileId)
        {
            EnableDedupe = parameters.EnableDedupe;
            EnableCompression = parameters.EnableCompression;
            EncryptionKeyId = parameters.EncryptionKeyId;
            TotalCapacity = parameters.TotalCapacity;
            VersionSize = parameters.VersionSize;
            IsSynthetic = parameters.IsSynthetic;

            ParentVersionNumber = parentVersionNumber;
            BaseRpfsFileId = baseRpfsFileId;
            IndexFileId = indexFileId;
        }

        /// <summary>
        /// These setters are private, so the three added values are fixed once constructed.
        /// </summary>
        public UInt64 ParentVersionNumber { get; private set; }

        public UInt64? BaseRpfsFileId { get; private set; }

        public UInt64? IndexFileId { get; private set; }
    }
}
