using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.O3E.Phantom
{
	/// <summary>
	/// Identifies an O3E repository.
	/// </summary>
	[DataContract(Name = "o3eRepositoryId", Namespace = "http://backupvendor.example/management/api/2010/05")]
	public class O3ERepositoryId
	{
		[DataMember(Name = "id")]
		public Guid Id { get; set; }
	}
}
