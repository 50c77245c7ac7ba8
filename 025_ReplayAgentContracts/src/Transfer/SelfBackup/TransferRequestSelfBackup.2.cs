using Replay.Common.Contracts.DataContracts;
using Replay.Containers.Contracts.ApplicationOptimization;
using Replay.Common.Contracts.VolumeLib;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Agent.Contracts.Transfer.SelfBackup
{
	/// <summary>
	/// Used for self backup
	/// </summary>
	public class TransferRequestSelfBackup
    {

    }
}
