/*
 * Picks agent ids for a nightly job; the job id may be null.
 */
using System;
using System.Collections.Generic;

namespace Replay.Core.Contracts.NightlyJobs
{
    public delegate IEnumerable<Guid> NightlyJobAgentsSelector(NightlyJobId? nightlyJobId);
}
