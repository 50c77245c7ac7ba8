/*
 * Signature of a nightly job body: it is cancellable, takes a job Guid and agents, and returns
 * Guids.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Replay.Core.Contracts.NightlyJobs
{
    public delegate IEnumerable<Guid> NightlyJobMethod(CancellationToken token,
                                                       Guid nightlyJobId, ICollection<Guid> agents);
}
