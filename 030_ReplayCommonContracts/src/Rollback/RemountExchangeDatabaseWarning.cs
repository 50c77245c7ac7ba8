using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Rollback
{
    /// <summary>
    /// Exchange remount warning; StorageGroupName and MailStoreName carry the store so the
    /// administrator can find it.
    /// </summary>
    [DataContract(Name = "remountExchangeDatabaseWarning", Namespace = DataContractNamespaces.Management)]
    public sealed class RemountExchangeDatabaseWarning : RemountDatabaseWarning
	{
		/// <summary>
		/// The present storage group name should something go wrong, message underscoring the administrator is needed
		/// </summary>
		[DataMember(Name = "storageGroupName")]
		public string StorageGroupName { get; set; }
		
		/// <summary>
		/// The present mail store name should something go wrong, message underscoring the administrator is needed
		/// </summary>
		[DataMember(Name = "mailStoreName")]
		public string MailStoreName { get; set; }
	}
}
