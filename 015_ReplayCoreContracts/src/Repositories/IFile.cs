using System.Collections.Generic;
using System.Threading.Tasks;
using Replay.Common.Contracts;

namespace Replay.Core.Contracts.Repositories
{
	/// <summary>
	/// Represents a general interface to a file within a repository
	/// </summary>
	public interface IFile : IFileSystemObject
	{
		/// <summary>
		/// Gets the file version that is head of the file version chain.
		/// </summary>
		IFileVersion HeadVersion { get; }

		/// <summary>
		/// All versions of this file
		/// </summary>
		IEnumerable<IFileVersion> Versions { get; }

		/// <summary>
		/// Creates a new IFileVersionBuilder that can be used to create and write a base file version.
		/// </summary>
		/// <param name="parameters">VolumeImage version creation parameters</param>
		/// <returns>a new IFileVersionBuilder</returns>
		IFileVersionBuilder CreateBaseVersion(FileVersionParameters parameters);

		/// <summary>
		/// Creates a new file version builder without knowing ahead of time if the new file version will be a base
		/// or a delta.
		/// </summary>
		/// <param name="parameters">VolumeImage version creation parameters</param>
		/// <param name="isBase">Whether the created file version is a base</param>
		/// <returns>The new file version builder</returns>
		IFileVersionRawBuilder CreateRawVersion(FileVersionParameters parameters, bool isBase);

		/// <summary>
		/// Deletes this file.
		/// </summary>
		/// <param name="progressCallback">A callback for progress</param>
		/// <returns>A task> of type void</returns>
		Task Delete(ProgressCallback progressCallback);

		/// <summary>
		/// Returns total number of file versions proccessed through repository as to load each record into memory.
		/// </summary>
		ulong GetFileVersionsCount();

		/// <summary>
		/// Refreshes modification date of the specified file versions
		/// </summary>
		/// <param name="fileVersionsIds">File version ids to refresh modification date of</param>
		void RefreshModificationDate(IEnumerable<ulong> fileVersionsIds);
	}
}
