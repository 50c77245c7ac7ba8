/*
 * Signature for storing a nightly job's settings for one agent.
 */
using System;

namespace Replay.Core.Contracts.NightlyJobs
{
    public delegate void JobConfigurationSetter(NightlyJobId nightlyJobId,
        Guid agentId, NightlySettings settings);
}
