namespace Replay.Agent.Contracts.Transfer.SelfBackup
{
	/// <summary>
	/// Volume's parameters based on which self backup will be created
	/// </summary>
	public class VolumeTransferParametersSelfBackup
    {

 	}

}
