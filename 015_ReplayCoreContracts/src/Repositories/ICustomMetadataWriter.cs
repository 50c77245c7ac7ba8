namespace Replay.Core.Contracts.Repositories
{
	/// <summary>
	/// Represents an custom metadata writer
	/// </summary>
	public interface ICustomMetadataWriter
	{
		/// <summary>
		/// Write custom metadata
		/// </summary>
		/// <typeparam name="T">Custom metadata type</typeparam>
		/// <param name="name">Name of the custom metadata</param>
		/// <param name="value">Custom metadata to save</param>
		void WriteCustomMetadata<T>(string name, T value);
	}
}
