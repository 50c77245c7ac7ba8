/*
 * Event data carrying the one volume image an event concerns.
 */
using System;

namespace Replay.Core.Contracts.RecoveryPoints
{
	public class VolumeImageEventArgs : EventArgs
	{
		public IVolumeImage VolumeImage { get; set; }
	}
}
