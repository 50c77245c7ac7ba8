using System;
using System.Threading;
using System.Threading.Tasks;
using Replay.Common.Contracts;

namespace Replay.Core.Contracts.RecoveryPoints
{
    /// <summary>
    /// Deletes a set of volume images as one task. Count is fixed when the deleter is created and
    /// does not shrink as images are removed. Dispose it after the task ends.
    /// </summary>
    public interface IVolumeImageDeleter : IDisposable
    {
        /// <summary>
        /// Returns initial count of volume images to delete
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Starts deleting
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <param name="progressCallback"></param>
        /// <param name="ignoreExceptions"></param>
        /// <returns></returns>
        Task StartDelete(CancellationToken cancellationToken, ProgressCallback progressCallback, bool ignoreExceptions = false);

        /// <summary>
        /// Starts deleting with error handler
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <param name="progressCallback"></param>
        /// <param name="ignoreExceptions"></param>
        /// <param name="errorHandler"></param>
        /// <returns></returns>
        Task StartDelete(CancellationToken cancellationToken, Action<ulong> progressCallback, bool ignoreExceptions = false, Action<IVolumeImage, Exception> errorHandler = null);
    }
}
