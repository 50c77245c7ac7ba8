/*
 * Staging area contract where base and incremental file-version builders are created from staging
 * info, a file and version parameters, and CommitFileVersion takes the same staging info type.
 * Contents can be cleared entirely or for one agent id.
 */
using System;

namespace Replay.Core.Contracts.Repositories
{
    public interface IStagingAreaStorage
    {
        IFileVersionBuilderBase CreateBaseFileVersion(StagingAreaFileVersionInfo stagingAreaFileVersionInfo, IFile file,
                                                      FileVersionParameters fileVersionParameters);
        IFileVersionBuilderBase CreateIncrementalVersion(StagingAreaFileVersionInfo stagingAreaFileVersionInfo, IFile file,
                                                         FileVersionParameters fileVersionParameters);
        void CommitFileVersion(StagingAreaFileVersionInfo stagingAreaFileVersionInfo);
        void Clear();
        void ClearAgent(Guid agentId);
    }
}
