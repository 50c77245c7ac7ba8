/*
 * Builds background jobs from a BackgroundJobRequest, either as IBackgroundJob or as a chosen
 * IBackgroundJob subtype, and reports which job types are incompatible.
 */
using System;
using System.Collections.Generic;

namespace Replay.Core.Contracts.BackgroundJobs
{
    public interface IBackgroundJobInstanceBuilder
    {
        IEnumerable<Type> IncompatibleJobs { get; }

        IBackgroundJob CreateJob(BackgroundJobRequest request);

        T CreateJob<T> (BackgroundJobRequest request)
            where T : IBackgroundJob;
    }
}
