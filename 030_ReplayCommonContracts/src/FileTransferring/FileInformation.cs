using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.FileTransferring
{
	/// <summary>
	/// Describes file information
	/// </summary>
	[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "It is required that return value is array by 2010 guidelines.")]
	[DataContract(Name = "fileInfo", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class FileInformation
	{
		/// <summary>
		/// Gets or sets the name of the file.
		/// </summary>
		[DataMember(Name = "fileName")]
		public string FileName { get; set; }

		/// <summary>
		/// Gets or sets Md5 file hash.
		/// </summary>
		[DataMember(Name = "mD5Hash")]
		public string MD5Hash { get; set; }

		/// <summary>
		/// Gets or sets the version of the file.
		/// </summary>
		[DataMember(Name = "version")]
		public string Version { get; set; }

		/// <summary>
		/// Gets or sets the status of the file.
		/// </summary>
		[DataMember(Name = "fileStatus")]
		public FileStatus FileStatus { get; set; }
	}
}
