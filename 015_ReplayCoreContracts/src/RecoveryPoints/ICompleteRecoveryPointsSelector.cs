/*
 * Declares a selector over complete recovery points. One method maps an agent's points by
 * protection group. Paired methods pick agents, or test a single agent, for attachability and for
 * Oracle integrity checks. The optional additionalCondition defaults to null.
 */
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.RecoveryPoints
{
	using System.Collections.Generic;

	public interface ICompleteRecoveryPointsSelector
	{
		IDictionary<string, IRecoveryPoint> GetCompleteRecoveryPointsByProtectionGroups(System.Guid agentId);
		IEnumerable<IProtectedAgent> GetAgentsSuitableForAttachability(System.Func<IAgent, bool> additionalCondition = null);
	    IEnumerable<IProtectedAgent> GetAgentsSuitableForOracleIntegrityCheck(System.Func<IAgent, bool> additionalCondition = null);
		bool HasRecoveryPointForAttachability(IAgent agent);
	    bool HasRecoveryPointForOracleIntegrityCheck(IAgent agent);
    }
}
