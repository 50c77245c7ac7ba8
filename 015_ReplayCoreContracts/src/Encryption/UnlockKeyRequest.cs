using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Encryption
{
	/// <summary>
	/// The request with data for unlocking vault
	/// </summary>
	[DataContract(Name = "unlockKeyRequest", Namespace = "http://backupvendor.example/management/api/2010/05")]
	public class UnlockKeyRequest : PassphraseActionRequest
	{
		/// <summary>
		/// Gets or sets the hours to expire.
		/// </summary>
		[DataMember(Name = "hoursToExpire")]
		public int? HoursToExpire { get; set; }
	}
}
