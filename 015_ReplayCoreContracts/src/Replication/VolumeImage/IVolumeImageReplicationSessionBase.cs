using System;
using System.IO;
using Replay.Core.Contracts.RecoveryPoints;

namespace Replay.Core.Contracts.Replication.VolumeImage
{
	/// <summary>
	/// Properties that are available for Core-Side and Master instances
	/// </summary>
	public interface IVolumeImageReplicationSessionBase : IDisposable
	{
		/// <summary>
		/// Session identifier; the session manager's Find looks a session up by this id.
		/// </summary>
		Guid Id { get; }

		/// <summary>
		/// The request the session was started with.
		/// </summary>
		StartVolumeImageReplicationSessionRequest Request { get; }

		/// <summary>
		/// Recalculated whenever any method is called directly (for all methods, including file transfer and IVolumeImage methods).
		/// </summary>
		DateTime LastActivity { get; }

		/// <summary>
		/// Whether the session is in the process of committing changes.
		/// </summary>
		bool IsCompleting { get; }

		/// <summary>
		/// Called when the session is abandoned due to inactivity.
		/// </summary>
		void Timeout();

		/// <summary>
		/// Completes replication.
		/// </summary>
		/// <param name="commit">true to write the replicated data or false to discard it.</param>
		IVolumeImage Complete(bool commit);

		/// <summary>
		/// Gets the stream containing blocks that were actually transferred.
		/// Format: offset:size(8 bytes, little endian):8 bytes, little endian
		/// </summary>
		/// <param name="blocks"></param>
		void GetVolumeImageTransferredBlocks(Stream blocks);

		/// <summary>
		/// Updates the LastActivity time to prevent the session from timing out.
		/// </summary>
		void Tickle();
	}
}
