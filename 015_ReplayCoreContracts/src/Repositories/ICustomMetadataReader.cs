namespace Replay.Core.Contracts.Repositories
{
	/// <summary>
	/// Represents a custom metadata reader
	/// </summary>
	public interface ICustomMetadataReader
	{
		/// <summary>
		/// Read previously saved custom metadata
		/// </summary>
		/// <typeparam name="T">Custom metadata type</typeparam>
		/// <param name="name">Name of the custom metadata</param>
		/// <returns>Loaded custom metadata</returns>
		T ReadCustomMetadata<T>(string name);
	}
}
