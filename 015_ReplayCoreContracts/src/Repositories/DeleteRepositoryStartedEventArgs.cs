using System;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// The class contains arguments for the event raised when repository deletion starts.
    /// </summary>
	public class DeleteRepositoryStartedEventArgs : EventArgs
	{
		/// <summary>
		/// Gets or sets the GUID identifier of the repository.
		/// </summary>
		public Guid RepositoryId { get; set; }
	}
}
