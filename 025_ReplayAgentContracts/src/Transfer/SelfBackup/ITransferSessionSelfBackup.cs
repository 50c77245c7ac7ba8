using System.ServiceModel;
using Replay.Common.Contracts.Metadata.Storage;
using WCFClientBase;
using System.ServiceModel.Web;
using Replay.Common.Containers.Contracts;
using Replay.Common.Contracts;

namespace Replay.Agent.Contracts.Transfer.SelfBackup
{
	/// <summary>
	/// Interface to Transfer Agent.
	/// Contains methods that allow clients to establish in bound or out bound transfers
	/// </summary>
	public interface ITransferSessionSelfBackup
	{
		/// <summary>
		/// Starts in bound transfer
		/// </summary>
		/// <param name="volume">Volume to transfer</param>
		/// <param name="transferInfo">Transfer info</param>
		void StartDataTransfer(VolumeName volume, VolumeTransferParametersSelfBackup transferInfo);

		/// <summary>
		/// Gets state of in bound transfer
		/// </summary>
		TransferProgressInfoSelfBackup GetDataTransferProgress();

		/// <summary>
		/// Cancels transfer agent's session 
		/// </summary>
		/// <param name="volumeName"></param>
		void Cancel(VolumeName volumeName);

		/// <summary>
		/// Timeout for transfer session - implicitly has to be called when nor of keep alive operations to keep transfer agent session up-to-date
		/// </summary>
		void KeepAlive();
	}
}
