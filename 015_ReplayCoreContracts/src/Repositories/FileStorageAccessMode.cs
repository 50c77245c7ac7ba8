namespace Replay.Core.Contracts.Repositories
{
	/// <summary>
	/// Mode of access to file storage
	/// </summary>
	public enum FileStorageAccessMode
	{
		/// <summary>
		/// None is the zero default; the other members have explicit values so they stay stable if
		/// the list is reordered.
		/// </summary>
		None = 0,

		MemoryMappedFile = 1,

		FileStream = 2,
	}
}
