using System.Runtime.Serialization;
using System.Collections.ObjectModel;
using System;

namespace Replay.Common.Contracts.Cloud.Amazon.Seeding
{
	/// <summary>
	/// The set of seed jobs (imports, exports, or both)
	/// </summary>
	[CollectionDataContract(Name = "seedJobCollection", ItemName = "seedJob", Namespace = "http://ralridor.com/management/api/2010/05")]
	[Serializable()]
	public class SeedJobCollection : Collection<SeedJob>
	{
		/// <summary>
		/// The list constructor wraps the given list rather than copying it, as Collection&lt;T&gt;
		/// does.
		/// </summary>
		public SeedJobCollection()
			: base()
		{
		}
		public SeedJobCollection(System.Collections.Generic.IList<SeedJob> list)
			: base(list)
		{
		}
	}
}
