using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Storage
{
	/// <summary>
	/// Defines the class describing the configuration of the database service controller.
	/// </summary>
	[Serializable]
	[DataContract(Name = "mongoServiceControllerConfiguration", Namespace = "http://backupvendor.example/management/api/2010/05")]
	public class MongoServiceControllerConfiguration
	{
		/// <summary>
		/// Gets or sets the absolute path where to place database files
		/// </summary>
		[DataMember(Name="databasePath", EmitDefaultValue = true)]
		public string DatabasePath { get; set; }

		/// <summary>
		/// Gets or sets the local port.
		/// </summary>
		[DataMember(Name = "localPort")]
		public int LocalPort { get; set; }
	}
}
