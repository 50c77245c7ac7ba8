using System;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// The class contains arguments for event RepositoryStatusChanged.
    /// </summary>
	public class RepositoryStatusChangedEventArgs : EventArgs
	{
        /// <summary>
        /// Gets or sets the GUID identifier of the repository.
        /// </summary>
        public Guid RepositoryId { get; set; }

        /// <summary>
        /// Gets or sets the name of the repository.
        /// </summary>
        public string RepositoryName { get; set; }

		/// <summary>
		/// Gets or sets the new status of the repository.
		/// </summary>
		public RepositoryStatus NewStatus { get; set; }
    }
}
