using System.Collections.Generic;

namespace Replay.Core.Contracts.Repositories
{
	/// <summary>
	/// Represents an interface of a directory within a repository
	/// </summary>
	public interface IDirectory : IFileSystemObject
	{
		/// <summary>
		/// Files contained within this directory
		/// </summary>
		IEnumerable<IFile> Files { get; }

		/// <summary>
		/// Subdirectories of this directory
		/// </summary>
		IEnumerable<IDirectory> Subdirectories { get; }

		/// <summary>
		/// Whether this implementation of IFile supports progress reporting
		/// </summary>
		bool SupportsProgress { get; }

		/// <summary>
		/// Retrieves a file system object with the given path
		/// </summary>
		/// <param name="path">Path starting relative to the repository root</param>
		/// <returns>The object if it exists or null otherwise</returns>
		IFileSystemObject LocateObjectByPath(string path);

		/// <summary>
		/// Creates a new directory
		/// </summary>
		/// <param name="name">Name</param>
		/// <returns>The created directory</returns>
		IDirectory CreateDirectory(string name);

		/// <summary>
		/// If directory with the specified name exists, the directory is returned else it is created.
		/// </summary>
		/// <param name="name">Name</param>
		/// <returns>The created directory or existing directory</returns>
		IDirectory CreateOrOpenDirectory(string name);

		/// <summary>
		/// Creates a new file
		/// </summary>
		/// <param name="name">Name</param>
		/// <returns>The created file</returns>
		IFile CreateFile(string name);

		/// <summary>
		/// If file with the specified name exists, the file is returned else is created.
		/// </summary>
		/// <param name="name">Name</param>
		/// <returns>The created file or existing file</returns>
		IFile CreateOrOpenFile(string name);

		/// <summary>
		/// Returns total number of file versions proccessed through repository as to load each record for every filename into memory.
		/// </summary>
		ulong GetFileVersionsCount();

		/// <summary>
		/// Validates this folder and its children (recursively), and repairs any missing or invalid details detected.
		/// </summary>
		void ValidateAndRepair();

		/// <summary>
		/// Detaches this directory from the parent directory, but does not delete any now-orphaned objects.
		/// </summary>
		/// <param name="item">The item to detach</param>
		bool Detach(IFileSystemObject item);
	}
}
