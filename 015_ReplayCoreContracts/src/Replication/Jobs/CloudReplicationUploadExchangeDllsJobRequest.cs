using System.Collections.Generic;
using Replay.Common.Contracts.Metadata.Exchange;
using Replay.Core.Contracts.BackgroundJobs;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication.Jobs
{
	/// <summary>
	/// Input data for <see cref="Core.Jobs.CloudReplicationUploadExchangeDllsJob"/>.
	/// </summary>
	[DataContract(Name = "cloudReplicationUploadExchangeDllsJobRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class CloudReplicationUploadExchangeDllsJobRequest : ChildBackgroundJobRequest
	{
		/// <summary>
		/// Gets or sets the exchange dlls upload info.
		/// </summary>
		/// <value>
		/// The exchange dlls upload info.
		/// </value>
		[DataMember(Name = "exchangeDllUploadInfos")]
		public IEnumerable<ExchangeDllUploadInfo> ExchangeDllUploadInfos { get; set; }
	}

	/// <summary>
	/// Basic information for exchange dll file to be uploaded.
	/// </summary>
	[DataContract(Name = "exchangeDllUploadInfo", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class ExchangeDllUploadInfo
	{
		/// <summary>
		/// Gets or sets the name of the file.
		/// </summary>
		/// <value>
		/// The name of the file.
		/// </value>
		[DataMember(Name = "fileName")]
		public string FileName { get; set; }

		/// <summary>
		/// Gets or sets the file path.
		/// </summary>
		/// <value>
		/// The file path.
		/// </value>
		[DataMember(Name = "filePath")]
		public string FilePath { get; set; }

		/// <summary>
		/// Gets or sets the version.
		/// </summary>
		/// <value>
		/// The version.
		/// </value>
		[DataMember(Name = "version")]
		public string Version { get; set; }

		/// <summary>
		/// Gets or sets the version of the hosted Exchange application.
		/// </summary>
		/// <value>
		/// The exchange version.
		/// </value>
		[DataMember(Name = "exchangeVersion")]
		public ExchangeServerVersion ExchangeVersion { get; set; }
	}
}
