/*
 * Pairs a configuration backup location with the repository configurations used in a core restore.
 * Nothing sets defaults, so either member may be null.
 */
using System.Runtime.Serialization;

using Replay.Core.Contracts.Repositories;
using Replay.ServiceHost.Contracts.Configuration;

namespace Replay.Core.Contracts.CoreConfigurationBackupRestore
{
	[DataContract(Name = "coreRestoreSettings", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class CoreRestoreSettings
	{
		[DataMember(Name = "backupLocation")]
		public ConfigurationBackupLocation BackupLocation { get; set; }

		[DataMember(Name = "repositoryConfigurations")]
		public RepositoryConfigurations Configurations { get; set; }
	}
}
