using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Metadata.Transfer;
using Replay.Containers.Contracts.ApplicationOptimization;

namespace Replay.Agent.Contracts.Transfer.SelfBackup
{
	/// <summary>
	/// Transfer progress for self backup
	/// </summary>
	public class TransferProgressInfoSelfBackup : TransferProgressInfoBase
    {
	}

}
