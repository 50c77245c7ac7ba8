using System;

namespace Replay.Core.Contracts.Repositories
{
	/// <summary>
	/// Basic operations for file system objects
	/// </summary>
	public interface IFileSystemObject : ICustomMetadata
	{
		/// <summary>
		/// Id of this file system object
		/// </summary>
		UInt64 Id { get; }

		/// <summary>
		/// Name of this file system object
		/// </summary>
		String Name { get; }

		/// <summary>
		/// Path of this file system object - Starting at the root, to the parent, cascading down to this object itself.
		/// </summary>
		String Path { get; }

		/// <summary>
		/// Gets parent file system object (may be null for root object)
		/// </summary>
		IDirectory Parent { get; }

		/// <summary>
		/// Creation date of this file system object
		/// </summary>
		DateTimeOffset Created { get; }

		/// <summary>
		/// Last modified date of this file system object
		/// </summary>
		DateTimeOffset Modified { get; }

		/// <summary>
		/// Loads this file system object
		/// </summary>
		void Load();

		/// <summary>
		/// Loads this file system object, reporting progress
		/// </summary>
		/// <param name="progress">Callback containing progress info</param>
		void Load(Action progress);

		/// <summary>
		/// Refreshes the modification date with the current time.
		/// </summary>
		void RefreshModificationDate();
	}
}
