using Cloud.Common.Contracts.Common;
using Cloud.DRaaS.Common.Contracts.Common;
using Cloud.DRaaS.Common.Contracts.VFS.Requests;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace Cloud.DRaaS.Common.Contracts.VFS
{
    /// <summary>
    /// Virtual file system service.
    /// </summary>
    [ServiceContract(Namespace = "http://contracts.example/v7/2016/03")]
    [CloudServiceContract(
        Namespace = "draas",
        ApplicationName = "Services",
        HttpMessageFormat = WebMessageFormat.Xml,
        TransferMode = TransferMode.Streamed,
        SendTimeoutMinutes = 30,
        MaxReceivedMessageSize = 68157440,
        MaxTcpConnections = 20,
        AuthenticationMethods = AuthenticationMethods.MachineAccountMessageSecurity,
        ListenerOptions = ListenerOptions.Http | ListenerOptions.Tcp)]
    public interface IVirtualFileSystemService : ICloudService, IPingableService, IStoppableService
    {
        /// <summary>
        /// Opens the file system handle.
        /// </summary>
        /// <param name="request">The open file system handle request.</param>
        /// <returns>The Virtual file system file system handle.</returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "openFileSystemHandle")]
        VfsHandle OpenFileSystemHandle(OpenFileSystemHandleRequest request);

        /// <summary>
        /// Tries the close file system handle.
        /// </summary>
        /// <param name="vfsHandle">The Virtual file system file system handle.</param>
        /// <returns>Indicating if the VFS handle is closed.</returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "tryCloseFileSystemHandle")]
        bool TryCloseFileSystemHandle(VfsHandle vfsHandle);

        /// <summary>
        /// Closes the file system handle.
        /// </summary>
        /// <param name="vfsHandle">The Virtual file system file system handle.</param>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "closeFileSystemHandle")]
        void CloseFileSystemHandle(VfsHandle vfsHandle);

        /// <summary>
        /// Gets the file information.
        /// </summary>
        /// <param name="request">A request for a VFS file.</param>
        /// <returns>The Virtual file system file.</returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "getFileInfo")]
        VfsFile GetFileInfo(GetFileRequest request);

        /// <summary>
        /// Finds the file.
        /// </summary>
        /// <param name="request">The find file request.</param>
        /// <returns>List of found files.</returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "findFile")]
        IEnumerable<VfsFile> FindFile(FindVfsFileRequest request);

        /// <summary>
        /// Starts the file upload.
        /// </summary>
        /// <param name="request">The get file request.</param>
        /// <returns>Virtual disk upload handle.</returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "startFileUpload")]
        Guid StartFileUpload(GetFileRequest request);

        /// <summary>
        /// Starts the directory upload.
        /// </summary>
        /// <param name="request">The get directory request.</param>
        /// <returns>Virtual disk upload handle.</returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "startDirectoryUpload")]
        Guid StartDirectoryUpload(GetDirectoryRequest request);

        /// <summary>
        /// Starts the file directories upload.
        /// </summary>
        /// <param name="request">The get batch file directories request.</param>
        /// <returns>Virtual disk upload handle.</returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "startFileDirectoriesUpload")]
        Guid StartFileDirectoriesUpload(GetBatchFileDirectoriesRequest request);

        /// <summary>
        /// Gets the upload progress.
        /// </summary>
        /// <param name="downloadId">The download identifier.</param>
        /// <returns>The upload progress information.</returns>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "getUploadProgress?downloadId={downloadId}")]
        UploadProgressInfo GetUploadProgress(Guid downloadId);

        /// <summary>
        /// Gets the file directories tree.
        /// </summary>
        /// <param name="request">The get file directories tree.</param>
        /// <returns>The file directories.</returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "getFileDirectoriesTree")]
        FileDirectoriesInfo GetFileDirectoriesTree(GetVfsFileDirectoriesTreeRequest request);

        /// <summary>
        /// Determines whether the specified request file exists.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>Indicating if file exist.</returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "fileExists")]
        bool FileExists(FileActionRequest request);

        /// <summary>
        /// Determines whether request directory exists.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>Indicating if directory exist.</returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "directoryExists")]
        bool DirectoryExists(DirectoryActionRequest request);

        /// <summary>
        /// Opens the writable file system handle.
        /// </summary>
        /// <param name="request">The open writable file system handle request.</param>
        /// <returns>The virtual file system writable handle.</returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "openWritableFileSystemHandle")]
        VfsHandle OpenWritableFileSystemHandle(OpenWritableFileSystemHandleRequest request);

        /// <summary>
        /// Closes the writable file system handle.
        /// </summary>
        /// <param name="request">The close writable file system handle request.</param>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "closeWritableFileSystemHandle")]
        void CloseWritableFileSystemHandle(CloseWritableFileSystemHandleRequest request);

        /// <summary>
        /// Creates the file.
        /// </summary>
        /// <param name="request">The create file request.</param>
        /// <returns>Created file.</returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "createFile")]
        VfsWritableFile CreateFile(FileActionRequest request);

        /// <summary>
        /// Deletes the file.
        /// </summary>
        /// <param name="request">The delete file request.</param>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "deleteFile")]
        void DeleteFile(FileActionRequest request);

        /// <summary>
        /// Creates the directory.
        /// </summary>
        /// <param name="request">The create directory request.</param>
        /// <returns>Created directory.</returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "createDirectory")]
        VfsDirectory CreateDirectory(DirectoryActionRequest request);

        /// <summary>
        /// Deletes the directory.
        /// </summary>
        /// <param name="request">The delete directory request.</param>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "deleteDirectory")]
        void DeleteDirectory(DirectoryActionRequest request);

        /// <summary>
        /// Writes to file.
        /// </summary>
        /// <param name="request">The write to file request.</param>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "writeFile")]
        void WriteFile(WriteFileRequest request);

        /// <summary>
        /// Flushes the specified VFS handle.
        /// </summary>
        /// <param name="vfsHandle">The Virtual file system file system handle.</param>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "flush")]
        void Flush(VfsHandle vfsHandle);

        /// <summary>
        /// Mounts the specified file system.
        /// </summary>
        /// <param name="request">The mount file system request.</param>
        /// <returns>Virtual file system handle.</returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "mountFileSystem")]
        VfsHandle MountFileSystem(MountFileSystemRequest request);

        /// <summary>
        /// Dismounts all file systems.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "dismountAllFileSystem")]
        void DismountAllFileSystems();
    }
}
