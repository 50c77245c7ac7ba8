/*
 * Serializable string collection of recovery point ids that can be built empty, from a list, or
 * from any sequence.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.RecoveryPoints
{
	[CollectionDataContract(Name = "rpIds", ItemName = "rpId", Namespace = "http://ralridor.com/management/api/2010/05"), Serializable]
	public class RecoveryPointIdsCollection : Collection<string>
	{
		public RecoveryPointIdsCollection()
			: base()
		{
		}

		/// <summary>
		/// A List&lt;string&gt; argument binds here, and Collection&lt;T&gt; wraps that list
		/// instead of copying it, so later changes show in both.
		/// </summary>
		public RecoveryPointIdsCollection(IList<string> recoveryPointIds)
			: base(recoveryPointIds)
		{
		}

		public RecoveryPointIdsCollection(IEnumerable<string> recoveryPointIds)
			: base()
		{
			// Copies each item into a fresh inner list; a null sequence throws at the foreach.
			foreach (var recoveryPointId in recoveryPointIds)
			{
				this.Add(recoveryPointId);
			}
		}
	}
}
