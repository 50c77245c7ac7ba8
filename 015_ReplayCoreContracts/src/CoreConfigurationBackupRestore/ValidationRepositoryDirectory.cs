/*
 * Maps repository directories to bool results. RepositoryDirectory does not override equality, so
 * keys match by reference, not by equal paths.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.CoreConfigurationBackupRestore
{
	[DataContract(Name = "validationRepositoryDirectoryDictonary", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class ValidationRepositoryDirectory
	{
		public ValidationRepositoryDirectory()
		{
			Directories = new Dictionary<RepositoryDirectory, bool>();
		}

		[DataMember(Name = "directories")]
		public IDictionary<RepositoryDirectory, bool> Directories { get; set; }
	}
}
