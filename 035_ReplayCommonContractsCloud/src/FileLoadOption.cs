namespace Replay.Common.Contracts.Cloud
{
	/// <summary>
	/// Behavior in the case if some file(s) already exists in storage.
	/// </summary>
	public enum FileLoadOption
	{
		/// <summary>
		/// Overwrite file.
		/// </summary>
		Overwrite,
		/// <summary>
		/// Skip existing file and continue.
		/// </summary>
		SkipExisting,
		/// <summary>
		/// Throw an exception.
		/// </summary>
		ThrowIfExists,
		/// <summary>
		/// Add data to the existing file; this feature allows to implement resuming upload.
		/// </summary>
		Append
	}
}
