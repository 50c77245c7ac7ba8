/*
 * Extends the volume with an operation lock count and a generic hook that completes an operation's
 * Task with its result.
 */
namespace Replay.Core.Contracts.DedupeVolumeManager
{
    using System.Threading.Tasks;

    public interface IDedupeVolumeInternal : IDedupeVolume
    {
        uint OperationLockCount { get; }
        void AcquireOperationLock();
        void ReleaseOperationLock();
        /// <summary>
        /// The generic constraints let one callback complete any operation's TaskCompletionSource:
        /// the Task exposes the interface type, and the concrete result type must implement it.
        /// </summary>
        void OperationCompletionCallback<TResultInterfaceType, TResultType>(TaskCompletionSource<TResultInterfaceType> taskSource, TResultType result, bool silent)
            where TResultInterfaceType : IOperationResult
            where TResultType : TResultInterfaceType, IOperationResult;
    }
}
