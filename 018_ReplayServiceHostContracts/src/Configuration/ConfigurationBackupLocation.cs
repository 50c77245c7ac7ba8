using System.Runtime.Serialization;
using Replay.ServiceHost.Contracts.Hosting;

namespace Replay.ServiceHost.Contracts.Configuration
{
	/// <summary>
	/// Describes backup location.
	/// </summary>
	[DataContractAttribute(
		Name = "configurationBackupLocation",
		Namespace = CommonNamespaces.ApiDocumentation )]
	public class ConfigurationBackupLocation
	{
		/// <summary>
		/// Gets or sets path to backup file.
		/// </summary>
		[DataMemberAttribute(
			Name = "path" )]
		public string Path
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets whether write operation should overwrite existing backup record, if one exists.
		/// </summary>
		[DataMemberAttribute(
			Name = "overwriteIfExists" )]
		public bool OverwriteIfExists
		{
			get;
			set;
		}
	}
}
