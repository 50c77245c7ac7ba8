using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Metadata.Transfer;

namespace Replay.Agent.Contracts.Transfer.SelfBackup
{
	/// <summary>
	/// Transfer progress for self backup
	/// </summary>
	public partial class TransferProgressInfoSelfBackup : TransferProgressInfoBase
    {
	}

}
