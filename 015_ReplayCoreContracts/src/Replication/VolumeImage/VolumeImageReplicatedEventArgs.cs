/*
 * Event data that carries the replicated volume image. The constructor sets it, and code outside
 * this class cannot change it.
 */
using System;

using Replay.Core.Contracts.RecoveryPoints;

namespace Replay.Core.Contracts.Replication.VolumeImage
{
	public class VolumeImageReplicatedEventArgs : EventArgs
	{
		public VolumeImageReplicatedEventArgs(IVolumeImage volumeImage)
		{
			this.VolumeImage = volumeImage;
		}

		public IVolumeImage VolumeImage { get; private set; }
	}
}
