using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Mounts
{
	/// <summary>
	/// Describes driver letters collection to be sent with DataContract.
	/// </summary>
	[CollectionDataContract(Name = "driveLetters", ItemName = "driveLetter")]
	public class DriveLettersCollection : Collection<string>
	{
	}
}
