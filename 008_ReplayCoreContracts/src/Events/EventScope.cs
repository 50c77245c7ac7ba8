/*
 * Event scope flags with five distinct bits (1, 2, 4, 8, 16). Every later name is an alias for one
 * of these bits, for None or for a combination.
 */
namespace Replay.Core.Contracts.Events
{
	using System;

	[Flags]
	public enum EventScope
	{
		None = 0,
		Agent = 1 << 0,
		/// <summary>
		/// 2 &lt;&lt; 0 is simply 2; each of these lines shifts by zero, so the left operand is the
		/// bit.
		/// </summary>
		Repository = 2 << 0,
		Job = 4 << 0,
		RemoteSlaveCore = 8 << 0,
		RemoteMasterCore = 16 << 0,

		// Other names of the scopes above.
		Unscoped = None,
		/// <summary>
		/// The aliases of None are 0, so HasFlag(Global) is true for every value.
		/// </summary>
		Global = None,
		Core = None,
		ThisCoreOnly = None,
		CoreService = None,
		Service = None,
		Management = None,
		Appliance = None,
		Machine = Agent,
		VmHost = Agent,
		Hypervisor = Agent,
		VSphere = Agent,
		Server = Agent,
		Object = Agent,
		Volume = Agent,
		Database = Agent,
		AgentUsage = Agent,
		AgentReplication = Agent,
		AppliancePlusObject = Agent,
		Rollback = Agent,
		Selected = Agent,
		BackupRepository = Repository,
		Container = Repository,
		RepositoryAgentCache = Repository,
		AgentRepositoryCache = Repository,
		Transaction = Job,
		/// <summary>
		/// RemoteCoreOnly is 24, both remote-core bits.
		/// </summary>
		RemoteCoreOnly = RemoteSlaveCore | RemoteMasterCore
	}
}
