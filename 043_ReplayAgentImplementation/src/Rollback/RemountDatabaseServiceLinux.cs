using System.Reactive;
using Replay.Agent.Contracts.Rollback;
using Replay.Common.Contracts.Rollback;
using Replay.Common.Contracts.Utilities;
using Replay.Common.Implementation.Utilities;
using Replay.Common.Contracts.Metadata;
using System.ServiceModel;
using Replay.Logging;


namespace Replay.Agent.Implementation.Rollback
{
    /// <summary>
    /// Database remounting is not supported on Linux, so remounting is never in progress here.
    /// </summary>
    public class RemountDatabaseServiceLinux : IRemountDatabaseService
    {
        public RemountDatabaseServiceLinux()
        {
            //no implementation required for Linux yet
        }

        public void StartDismount(RemountDatabases remountDatabases)
        {
            //no implementation required for Linux yet
        }

        public void StartMount(RemountDatabases remountDatabases)
        {
            //no implementation required for Linux yet
        }

        public void CancelRemount()
        {
            //no implementation required for Linux yet
        }

        public MountDismountStatus GetRemountStatus()
        {
            // Always reports finished, so a caller polling for completion returns immediately and
            // never waits.
            return new MountDismountStatus { IsFinished = true };
        }
    }
}
