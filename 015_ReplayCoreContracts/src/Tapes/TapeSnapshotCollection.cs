using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Tapes
{
	/// <summary>
	/// Defines the class containing a collection of <see cref="TapeSnapshot" />.
	/// </summary>
	[CollectionDataContract(Name = "tapeSnapshotCollection", Namespace = "http://backupvendor.example/management/api/2010/05")]
	public class TapeSnapshotCollection: System.Collections.ObjectModel.Collection<TapeSnapshot>
	{
		public TapeSnapshotCollection()
		{
		}

		/// <summary>
		/// The base constructor wraps the given list instead of copying it, so later changes to
		/// that list show through this collection.
		/// </summary>
		public TapeSnapshotCollection(IList<TapeSnapshot> list) : base(list)
		{
		}
	}
}
