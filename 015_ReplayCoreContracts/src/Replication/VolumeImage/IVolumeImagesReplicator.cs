using System;
using System.Threading;
using System.Threading.Tasks;

namespace Replay.Core.Contracts.Replication.VolumeImage
{
	/// <summary>
	/// Interface implemented by volume images replicator
	/// </summary>
	public interface IVolumeImagesReplicator
	{
		/// <summary>
		/// Event indicating that replicator started committing a new volume image
		/// </summary>
		event EventHandler CommittingVolumeImageStarted;

		/// <summary>
		/// Event indicating that replicator finished committing a new volume image
		/// </summary>
		event EventHandler CommittingVolumeImageFinished;

		/// <summary>
		/// Asynchronously starting a replication traffic and return a task.
		/// </summary>
		/// <param name="cancellationToken">Token for soft cancellation support of replication</param>
		/// <param name="progressCallback">Progress notifications callback during replication</param>
		/// <returns></returns>
		Task StartTransferring(CancellationToken cancellationToken,
		                       Action<UInt64, UInt64, UInt64, Double> progressCallback);
	}
}
