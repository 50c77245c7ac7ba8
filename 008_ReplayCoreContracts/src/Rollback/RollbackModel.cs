/*
 * Lists the targets a rollback can go to and the RrcType kinds, where Unknown is 0 and so the
 * default.
 */
using System.ComponentModel.DataAnnotations;

using Replay.Common.Contracts;

namespace Replay.Core.Contracts.Rollback
{
    public enum RollbackTargetType
    {
        ProtectedAgent,
        ReplayRecoveryConsole
    }

    public enum RrcType
    {
        Unknown,
        RrcTypeWindows,
        RrcTypeLinux
    }
}
