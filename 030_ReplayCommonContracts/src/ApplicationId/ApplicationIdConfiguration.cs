/*
 * Holds one serialized Guid identifier; the constructor assigns a fresh Guid, but deserialization
 * skips constructors and keeps the transmitted value instead.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.ApplicationId
{
	[Serializable]
	[DataContract(Name = "applicationIdConfig", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class ApplicationIdConfiguration
	{
		[DataMember(Name = "id")]
		public Guid Id { get; set; }

		public ApplicationIdConfiguration()
		{
			this.Id = Guid.NewGuid();
		}
	}
}
