using System;
using System.Collections.Generic;
using Replay.Core.Contracts.CoreConfigurationBackupRestore;

namespace Replay.Core.Contracts.Repositories
{
	/// <summary>
	/// Reads and writes repository configuration files. WriteRepositoriesConfiguration takes no
	/// arguments, while reads are scoped to one repository directory and may return several
	/// configurations. Subscribers to RepositoryConfigurationWritten learn of writes through
	/// RepositoryEventArgs. The configuration file name is derived from the repository id.
	/// </summary>
	public interface IDvmRepositoryConfigurationReaderWriter
	{
		/// <summary>
		/// Raised when configuration of repository is written to persistent storage
		/// </summary>
		event EventHandler<RepositoryEventArgs> RepositoryConfigurationWritten;

		/// <summary>
		/// Writes repository configuration
		/// </summary>
		void WriteRepositoriesConfiguration();

		/// <summary>
		/// Reads repository configuration from persistent storage
		/// </summary>
		/// <param name="repositoryPathInfo">Repository path info to derive configuration file from] param>
		/// <returns>Repository configuration</returns>
		ICollection<RepositoryConfigurationInternal> ReadRepositoriesConfiguration(RepositoryDirectory repositoryPathInfo);

		/// <summary>
		/// Returns file name for repository configuration
		/// </summary>
		/// <param name="repositoryId">Repository id to get file name for</param>
		/// <returns>File name storing repository configuration</returns>
		string GetRepositoryConfigurationFileName(Guid repositoryId);
	}
}
