/*
 * Parent background job tied to one O3E server by id, exposing a sequence of O3E repositories.
 */
using System;
using System.Collections.Generic;

using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.O3E.Phantom;

namespace Replay.Core.Contracts.Repositories.O3E.Phantom
{
    public interface IO3EServerJob : IParentBackgroundJob
    {
        IEnumerable<IO3ERepository> Repositories { get; }

        Guid O3EServerId { get; }
    }
}
