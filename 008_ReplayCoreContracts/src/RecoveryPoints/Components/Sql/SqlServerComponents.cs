/*
 * SQL Server instances in a recovery point, with a check state combined from every instance.
 */
using System.Linq;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.RecoveryPoints.Components.Sql
{
	/// <summary>
	/// SQL server components.
	/// </summary>
	[DataContract(Name = "rpSqlServerComponents", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class SqlServerComponents
	{
		public SqlServerComponents()
		{
			// Instances has a private setter, so it is created here and filled in place.
			Instances = new InstancesCollection();
		}

		/// <summary>
		/// SQL instances.
		/// </summary>
		[DataMember(Name = "instances", Order = 1)]
		public InstancesCollection Instances { get; private set; }

		/// <summary>
		/// Check state.
		/// </summary>
		public RecoveryPointComponentStates CheckState
		{
			// ORs each instance's CheckState, starting from None, so an empty instance list
			// reports None.
			get { return Instances.Aggregate(RecoveryPointComponentStates.None, (current, next) => current | next.CheckState); }
		}
	}
}
