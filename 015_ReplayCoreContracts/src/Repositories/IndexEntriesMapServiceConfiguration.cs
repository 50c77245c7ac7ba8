using System;
using System.IO;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Repositories
{
	/// <summary>
	/// The Index Entries Map Service Configuration Contract.
	/// </summary>
	[Serializable]
	[DataContract(Name = "indexEntriesMapServiceConfig", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class IndexEntriesMapServiceConfiguration
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="IndexEntriesMapServiceConfiguration"/> class.
		/// </summary>
		public IndexEntriesMapServiceConfiguration()
		{

            // The default path is CommonApplicationData\RalriDor\IndexEntriesMaps. A deserialized
            // mountMapPath replaces it.
            string commonApplicationDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
		    MountMapPath = Path.Combine(commonApplicationDataPath, @"RalriDor\IndexEntriesMaps");

		}
		/// <summary>
		/// Gets or sets the Mount Map path.
		/// </summary>
		[DataMember(Name = "mountMapPath")]
		public string MountMapPath { get; set; }
	}
}
