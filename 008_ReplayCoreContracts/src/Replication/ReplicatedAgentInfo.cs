using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Repositories;

namespace Replay.Core.Contracts.Replication
{
	/// <summary>
	/// Replicated agent info
	/// </summary>
	[Serializable]
	[DataContract(Name = "replicatedAgentInfo", Namespace = ApiNamespace.Namespace)]
	public class ReplicatedAgentInfo
	{
		/// <summary>
		/// Hostname
		/// </summary>
		[DataMember(Name = "hostName")]
		public string HostName { get; set; }

		/// <summary>
		/// Host URI
		/// </summary>
		[DataMember(Name = "hostUri")]
		public string HostUri { get; set; }

		/// <summary>
		/// Display name
		/// </summary>
		[DataMember(Name = "displayName")]
		public string DisplayName { get; set; }

		/// <summary>
		/// ID
		/// </summary>
		[DataMember(Name = "id")]
		public Guid Id { get; set; }

		/// <summary>
		/// Server type
		/// </summary>
		[DataMember(Name = "ServerType")]
		public string ServerType { get; set; }

		/// <summary>
		/// Repository type
		/// </summary>
		[DataMember(Name = "repositoryType")]
		public RepositoryType RepositoryType { get; set; }

		#region Equals

		/// <summary>
		/// Checks equality of this object to another
		/// </summary>
		/// <param name="obj">Other object to check for equality</param>
		/// <returns>True if objects are equal, false otherwise</returns>
		public override bool Equals(object obj)
		{
			// This calls the protected overload, which compares every data member.
			return Equals(obj as ReplicatedAgentInfo);
		}

		/// <summary>
		/// Hash code generator override
		/// </summary>
		/// <returns>Hash code as defined below</returns>
		/// <seealso cref="M:object.GetHashCode()"/>
		public override int GetHashCode()
		{
			// Each field is folded in by multiplying the running hash by 397 and XOR-ing the next
			// field's hash; null strings count as 0. Every field compared in Equals is included,
			// so equal objects always hash alike, and the multiply makes field order matter.
			return (((((((HostName != null ? HostName.GetHashCode() : 0)*397) ^ (HostUri != null ? HostUri.GetHashCode() : 0))*397) ^
			       (DisplayName != null ? DisplayName.GetHashCode() : 0))*397 ^ (ServerType != null ? ServerType.GetHashCode() : 0))*397 ^ Id.GetHashCode())*397 ^ RepositoryType.GetHashCode();
		}

		/// <summary>
		/// Checks equality of this object to another
		/// </summary>
		/// <param name="other">Other object to check for equality</param>
		/// <returns>True if objects are equal, false otherwise</returns>
		protected bool Equals(ReplicatedAgentInfo other)
		{
			// The "as" cast in Equals(object) gives null for null or for any other type, so either
			// case returns false here.
			if (other == null)
			{
				return false;
			}

			// Strings are compared by value and case-sensitively with ==. A null field equals only
			// another null field.
			return HostName == other.HostName && HostUri == other.HostUri && DisplayName == other.DisplayName && ServerType == other.ServerType && Id.Equals(other.Id) && RepositoryType.Equals(other.RepositoryType);
		}

		#endregion
	}
}
