namespace Replay.Agent.Contracts.Transfer.SelfBackup
{
	/// <summary>
	/// Stage of self backup
	/// </summary>
	public enum TransferStageSelfBackup
	{
		/// <summary>
		/// Later stages take implicit values 1 to 3, so inserting renumbers them.
		/// </summary>
		None = 0,
		CreatingSnapshotFile,
		Transferring,
		Finished
	};
}
