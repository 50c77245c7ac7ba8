using System;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// The class contains arguments for event RepositoryMaintained.
    /// </summary>
	public class RepositoryMaintainedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the GUID identifier of the repository.
        /// </summary>
        public Guid RepositoryId { get; set; }
    }
}
