/*
 * Extends ProtectedFile with a changes bitmap, the root of its virtual disk path, and lookups of
 * the file identifier recorded for one agent. Both lookup overloads end in a first-match search of
 * FileToHostMapping by agent id; the string overload parses the id first.
 */
namespace Replay.Common.Contracts.Virtualization.HyperV
{
    using System;
    using System.Linq;

    using Replay.Common.Contracts.Utilities;
    using Replay.Common.Containers.Contracts.Collections;

    public class ProtectedFileInternal : ProtectedFile
    {
        public ProtectedFileInternal()
        {
        }

        public ProtectedFileInternal(string path, FileIdInfo fileIdInfo, Guid agentId) : base(path, fileIdInfo, agentId)
        {
        }

        public ProtectedFileInternal(ProtectedFile protectedFile)
        {
            FileToHostMapping = protectedFile.FileToHostMapping;
            VirtualDiskPath = protectedFile.VirtualDiskPath;
            IsSharedVirtualDisk = protectedFile.IsSharedVirtualDisk;
        }

        ~ProtectedFileInternal()
        {
            ChangesBitmap = null;
        }

        #region Public properties

        /// <summary>
        /// Recomputed from VirtualDiskPath on every read.
        /// </summary>
        public string PathRoot => PathWrapper.GetPathRoot(VirtualDiskPath);

        public IBitmap ChangesBitmap { get; set; }

        #endregion

        /// <summary>
        /// Returns the ProtectedFileId of the first mapping whose AgentId equals agentId; with no
        /// match it throws InvalidOperationException, or returns null when throwIfNotFound is
        /// false.
        /// </summary>
        public FileIdInfo GetFileInfoForAgentId(Guid agentId, bool throwIfNotFound = true)
        {
            var info = FileToHostMapping.FirstOrDefault(x => x.AgentId == agentId);
            if (info == null
                && throwIfNotFound)
            {
                throw new InvalidOperationException("Cannot find protected file");
            }

            return info == null ? null : info.ProtectedFileId;
        }

        public FileIdInfo GetFileInfoForAgentId(string agentId, bool throwIfNotFound = true)
        {
            // Guid.Parse throws on a null or malformed string before any lookup runs.
            return GetFileInfoForAgentId(Guid.Parse(agentId), throwIfNotFound);
        }
    }
}
