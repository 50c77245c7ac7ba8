/*
 * Restart policies for a failed cluster resource; zero and the declared default are both
 * DoNotRestartAfterFail.
 */
using System.ComponentModel;

namespace Replay.Common.Contracts.Metadata.Cluster
{
    [DefaultValue(ClusterResourceRestartAction.DoNotRestartAfterFail)]
    public enum ClusterResourceRestartAction
    {
        DoNotRestartAfterFail = 0,
        RestartAfterFailOnNode = 1,
        RestartAfterFailOnOtherNode = 2,
    }
}
