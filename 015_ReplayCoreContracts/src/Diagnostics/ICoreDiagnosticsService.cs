using System;
using Replay.ServiceHost.Contracts.Services;

namespace Replay.Core.Contracts.Diagnostics
{
    /// <summary>
    /// The service must be disposed, since it is both an IService and IDisposable.
    /// </summary>
    public interface ICoreDiagnosticsService : IService, IDisposable
    {
      
        /// <summary>
        /// Starts the gathering diagnostic information.
        /// </summary>
        /// <returns>The ID of the job created to collect diagnostic information.</returns>
        BackgroundJobs.IBackgroundJob StartGatheringDiagnosticInfo(CollectDiagnosticInfoJobRequest request);
    }
}
