using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

using Replay.Common.Contracts.Cloud.Metadata;

namespace Replay.Common.Contracts.Cloud
{
	/// <summary>
	/// Provides access to the cloud storage of backup data.
	/// </summary>
	/// <remarks>
	/// Idea of current interface is to provide its implementation dependent on supported cloud provider(s),
	/// but keep client code dependent only on interfaces of cloud containers
	/// (which shall belong to one of the namespaces Replay.Common.Contracts.Cloud.*).
	/// </remarks>
	public interface ICloudProvider : IDisposable
	{
		/// <summary>
		/// The maximum size of file (in MB) stored in the cloud.
		/// </summary>
		long MaxFileSizeMB { get; }

		/// <summary>
		/// Create the cloud container
		/// </summary>
		void CreateContainer(string name, bool allowOverwrite);

		/// <summary>
		/// Delete the cloud container
		/// </summary>
		void DeleteContainer(string name);

		/// <summary>
		/// Remove the file from storage (files in windows azure blob storage).
		/// </summary>
		/// <exception cref="System.IO.FileNotFoundException">When specified container or file is not found.</exception>
		void DeleteFile(string containerName, string path);

		/// <summary>
		/// Delete directory and all its content from storage.
		/// </summary>
		void DeleteFolder(string containerName, string path);

		/// <summary>
		/// Download a file stored as blob and save it locally (folders are recreated, if needed).
		/// </summary>
		void DownloadFile(string containerName, string sourcePath, string targetPath, FileLoadOption fileLoadOption, CancellationToken token, Action<ulong> progressCallback);

		/// <summary>
		/// Download the blobs from cloud container and save it locally (folders are recreated, if needed).
		/// </summary>
		void DownloadFolder(string containerName, string sourcePath, string targetPath, FileLoadOption fileLoadOption, CancellationToken token, Action<ulong> progressCallback);

		/// <summary>
		/// Upload file to storage (folders will not be created - files are not blobs - just files in the storage).
		/// </summary>
		void UploadFile(string containerName, string sourcePath, string targetPath, FileLoadOption fileLoadOption);

		/// <summary>
		/// Upload file to storage (folders will not be created - files are not blobs - just files in the storage).
		/// </summary>
		void UploadFile(string containerName, string sourcePath, string targetPath, FileLoadOption fileLoadOption, CancellationToken token, Action<ulong> progressCallback);

		/// <summary>
		/// Upload the folder with its children files and subfolders (folders are regular blobs in the Windows Azure Blob Storage.
		/// </summary>
		void UploadFolder(string containerName, string sourcePath, string targetPath, FileLoadOption fileLoadOption, CancellationToken token, Action<ulong> progressCallback);

		/// <summary>
		/// Get the stream to write the file with specified path at the cloud container.
		/// </summary>
		Stream GetWriter(string containerName, string path, CancellationToken cancellationToken, Action<ulong> progressCallback);

		/// <summary>
		/// Get the stream to write the StorSimple file with specified path at the cloud container.
		/// </summary>
		Stream GetWriterForDataFile(string containerName, string path, CancellationToken cancellationToken, Action<ulong> progressCallback, out Func<string> funcGetDataFileId);

		/// <summary>
		/// Get the stream to read the file with specified path at the cloud container.
		/// </summary>
		Stream GetReader(string containerName, string path, CancellationToken cancellationToken);

		/// <summary>
		/// Get the stream to read the StorSimple file with specified path at the cloud container.
		/// </summary>
		/// <param name="retrievalJobId">GlacierJob ID to check whether the job is completed.</param>
		Stream GetReaderForDataFile(string containerName, string path, CancellationToken cancellationToken, string retrievalJobId = null);

		/// <summary>
		/// Calculates the size of the specified folder.
		/// </summary>
		long GetFolderSize(string containerName, string path);

		/// <summary>
		/// Calculates the size of the specified file.
		/// </summary>
		long GetFileSize(string containerName, string path);

		/// <summary>
		/// Get the list of containers in the storage.
		/// </summary>
		IList<CloudItem> ListContainers();

		/// <summary>
		/// Get the list of content of the folder.
		/// </summary>
		IList<CloudItem> ListFolders(string containerName, string path);

		/// <summary>
		/// Get the list of content of the folder.
		/// </summary>
		IList<CloudItem> ListFiles(string containerName, string path);

		/// <summary>
		/// Enumerates all the items in the cloud container.
		/// </summary>
		/// <remarks>
		/// The list is not pagenated, therefore the behavior can be bad on the containers
		/// with many items.
		/// </remarks>
		IEnumerable<CloudItem> ListAllItems(string containerName);

		/// <summary>
		/// Determines whether the container exists.
		/// </summary>
		bool IsContainerExists(string containerName);

		/// <summary>
		/// Determines whether the file exists.
		/// </summary>
		bool IsFileExists(string containerName, string path);

		/// <summary>
		/// Determines whether folder exists.
		/// </summary>
		bool IsFolderExists(string containerName, string path);

		/// <summary>
		/// Check the cloud storage connection: throws the error if can not connect.
		/// </summary>
		void VerifyConnect();

		/// <summary>
		/// Copies a file from one path to another on the cloud storage provider.
		/// </summary>
		void CopyFile(string sourceContainer, string sourcePath, string targetContainer, string targetPath);

		/// <summary>
		/// Gets metada associated with cloud provider account.
		/// </summary>
		AccountMetadata GetAccountMetadata();
	}
}
