/*
 * Data contract that groups three pieces of stored information about one core: its general info,
 * its security info and its path on the server. A member left unset serializes as null.
 */
using Replay.Common.O3E.Phantom.Contracts;
using System.Runtime.Serialization;


namespace Replay.Core.Contracts.O3E.Phantom
{
	[DataContract(
		Name = "o3ePhantomRepositoryStoredCoreInfo",
		Namespace = "http://backupvendor.example/management/api/2010/05"
	)]
	public class O3ERepositoryStoredCoreInfo
	{
		[DataMember(Name = "coreInfo")]
		public O3ERepositoryCoreInfo CoreInfo { get; set; }
		[DataMember(Name = "coreSecurityInfo")]
		public O3ERepositoryCoreSecurityInfo CoreSecurityInfo { get; set; }
		[DataMember(Name = "pathOnServer")]
		public O3ERepositoryPath PathOnServer { get; set; }
	}
}
