namespace Replay.Common.Contracts.Cloud
{
	/// <summary>
	/// Types of items stored in Replay storage.
	/// </summary>
	/// <remarks>
	/// Containers - are top level hard-drive images are stored.
	/// Folder - is an arbitrary subfolder of hard-drive image. 
	/// File - is an actual file which contains data, which describes a part hard-drive image (pvm or vhd file).
	/// </remarks>
	public enum CloudItemType
	{
		/// <summary>
		/// Values are implicit (0, 1, 2), so reordering the members changes what stored numbers
		/// mean.
		/// </summary>
		Container,
		Folder,
		File,
	}
}
