/*
 * Carries the repository directories to update, starting with an empty list, and a flag that
 * forces the update even when a path is invalid. The flag is serialized as forceIfInvalid.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.CoreConfigurationBackupRestore
{
	[DataContract(Name = "RepositoriesUpdateDirectories", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class RepositoriesUpdateDirectories
	{
		public RepositoriesUpdateDirectories()
		{
			DirectoriesCollection = new Collection<RepositoryDirectory>();
		}

		[DataMember(Name = "directoriesCollection")]
		public Collection<RepositoryDirectory> DirectoriesCollection { get; set; }

		[DataMember(Name = "forceIfInvalid")]
		public bool ForceUpdateIfInvalidPath { get; set; }
	}
}
