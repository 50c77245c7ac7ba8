using Replay.Core.Contracts.RecoveryPoints;

namespace Replay.Core.Contracts.Exchange
{
	/// <summary>
	/// Raised after a recovery point mount check, telling whether it was forced or a retry.
	/// </summary>
	public class RecoveryPointMountCheckedEventArgs : RecoveryPointEventArgs
	{
		public RecoveryPointMountCheckedEventArgs(IRecoveryPoint recoveryPoint, bool isForced = false, bool isRetry = false)
		{
			RecoveryPoint = recoveryPoint;
			IsForced = isForced;
			IsRetry = isRetry;
		}

		/// <summary>
		/// Is check forced.
		/// </summary>
		public bool IsForced { get; private set; }

		/// <summary>
		/// is that check a retry.
		/// </summary>
		public bool IsRetry { get; private set; }
	}
}
