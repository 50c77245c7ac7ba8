using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Mounts
{
	/// <summary>
	/// Describes mount options.
	/// </summary>
	[DataContract(Name = "mountOptions", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class MountOptions
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="MountOptions"/> class.
		/// </summary>
		public MountOptions()
		{
			// Created here because the setter is private, so callers add letters to this
			// collection and never replace it; an empty collection means no letters are offered.
			AvailableDriveLetters = new DriveLettersCollection();
		}

		/// <summary>
		/// Gets a list of drive letters available for mount point.
		/// </summary>
		[DataMember(Name = "availableDriveLetters")]
		public DriveLettersCollection AvailableDriveLetters { get; private set; }

		/// <summary>
		/// Gets or sets the base path of the User Mode Mounting mount points.
		/// </summary>
		[DataMember(Name = "defaultMountPointBasePath")]
		public string DefaultMountPointBasePath { get; set; }
	}
}
