using System;
using System.Linq;
using System.Collections.ObjectModel;

namespace Replay.Core.Contracts.Replication.Status
{
	/// <summary>
	/// Represents collection of remote agent infos with replication statuses.
	/// </summary> 
	[Serializable]
	[System.Runtime.Serialization.CollectionDataContractAttribute(Name = "remoteCoreAgentInfoStatusCollection", Namespace = CoreServiceContractVersion.Namespace)]
	
	public class RemoteCoreAgentInfoStatusCollection : Collection<RemoteCoreAgentInfoStatus>
	{
		/// <summary>
		/// Keeps the reference hash from the base type, so two collections that Equals treats as
		/// equal can still hash differently.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		public override bool Equals(object obj)
		{
			var other = obj as RemoteCoreAgentInfoStatusCollection;

			if (other == null)
			{
				return false;
			}
			
			// Dispatches to the protected overload because other has the collection type.
			return this.Equals(other);
		}
		
		protected bool Equals(RemoteCoreAgentInfoStatusCollection other)
		{
			if(other == null)
			{
				return false;
			}

			if(ReferenceEquals(this,other))
			{
				return true;
			}

			if(other.Count != this.Count)
			{
				return false;
			}

			if(this.Count == 0)
			{
				return true;
			}

			// Checks membership only, so order is ignored. Duplicates are not counted, so [a, a]
			// equals [a, b] when b is also in this collection.
			return other.All(this.Contains);
		}
	}
}
