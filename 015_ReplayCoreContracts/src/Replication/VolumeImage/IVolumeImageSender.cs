/*
 * Sends a volume image given a cancellation token and a progress callback.
 */
using System;
using System.Threading;

namespace Replay.Core.Contracts.Replication.VolumeImage
{
	public interface IVolumeImageSender
	{
		void SendIt(CancellationToken cancellationToken, Action<UInt64, UInt64, Double> progressCallback);
	}
}
