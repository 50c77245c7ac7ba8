/*
 * Serializable list of Oracle databases whose items are written under the element name
 * oracleDatabase.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.RecoveryPoints.Components.Oracle
{
	[CollectionDataContract(Name = "oracleDatabaseComponentCollection", ItemName = "oracleDatabase", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class OracleDatabaseCollection : System.Collections.ObjectModel.Collection<OracleDatabase>
	{
		public OracleDatabaseCollection() { }

		/// <summary>
		/// Collection&lt;T&gt; wraps the given list rather than copying it, so a change made
		/// through either one is seen by both.
		/// </summary>
		public OracleDatabaseCollection(IList<OracleDatabase> list)
			: base(list)
		{ }
	}
}
