using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.CoreCallback
{
	/// <summary>
	/// Contains settings required to locate Replay Core by Replay Agent.
	/// </summary>
	[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "It is required that return value is array by 2010 guidelines.")]
	[DataContract(Name = "coreCallbackResponse", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class CoreCallbackResponse
	{
		/// <summary>
		/// Gets or sets the Core name.
		/// </summary>
		[DataMember(Name = "сoreName")]
		public string CoreName
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets a value indicating whether to continue call back calls or not.
		/// </summary>
		[DataMember(Name = "continueCallingBack")]
		public bool ContinueCallingBack
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets a value indicating whether client certificate/invitation token was served successfully.
		/// </summary>
		[DataMember(Name = "servedSuccessfully")]
		public bool ServedSuccessfully
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the serialized core client certificate.
		/// </summary>
		[DataMember(Name = "serializedCoreClientCertificate")]
		public string SerializedCoreClientCertificate
		{
			get;
			set;
		}
	}
}
