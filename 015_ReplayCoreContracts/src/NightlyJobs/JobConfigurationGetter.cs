/*
 * Signature for reading a nightly job's settings for one agent.
 */
using System;

namespace Replay.Core.Contracts.NightlyJobs
{
    public delegate NightlySettings JobConfigurationGetter(NightlyJobId nightlyJobId, Guid agentId);
}
