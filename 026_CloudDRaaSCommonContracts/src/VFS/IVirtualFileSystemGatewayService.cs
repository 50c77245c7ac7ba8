using Cloud.Common.Contracts.Common;
using Cloud.DRaaS.Common.Contracts.Common;
using Cloud.DRaaS.Common.Contracts.VFS.Requests;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace Cloud.DRaaS.Common.Contracts.VFS
{
    /// <summary>
    /// Gateway service contract.
    /// </summary>
    [ServiceContract(Namespace = "http://contracts.example/v7/2016/03")]
    [CloudServiceContract(
        Namespace = "draas",
        ApplicationName = "Services",
        ServiceType = ServiceType.Internal,
        SendTimeoutMinutes = 30,
        HttpMessageFormat = WebMessageFormat.Xml,
        AuthenticationMethods = AuthenticationMethods.MachineAccountMessageSecurity,
        ListenerOptions = ListenerOptions.Http | ListenerOptions.Tcp)]
    public interface IVirtualFileSystemGatewayService : ICloudService, IPingableService
    {
        /// <summary>
        /// Opens the backup file system.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "openFileSystem")]
        void OpenFileSystem(OpenFileSystemRequest request);

        /// <summary>
        /// Closes the backup file system.
        /// </summary>
        /// <param name="volumeCoreId">The backup file system unique identifier.</param>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "closeFileSystem")]
        bool CloseFileSystem(VolumeCoreId volumeCoreId);

        /// <summary>
        /// Closes the file system internal.
        /// </summary>
        /// <param name="fileSystemHandle">The file system handle.</param>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "closeFileSystemInternal")]
        void CloseFileSystemInternal(VfsHandle fileSystemHandle);

        /// <summary>
        /// Starts the download link generation.
        /// </summary>
        /// <param name="request">The documents download link request.</param>
        /// <returns>If successful, the url to the backup document download link.</returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "startFileDownloadLinkGeneration")]
        DownloadAsyncToken StartFileDownloadLinkGeneration(GetFileDownloadUrlRequest request);

        /// <summary>
        /// Starts the directory download link generation.
        /// </summary>
        /// <param name="request">The documents download link request.</param>
        /// <returns>If successful, the url to the backup document download link.</returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "startDirectoryDownloadLinkGeneration")]
        DownloadAsyncToken StartDirectoryDownloadLinkGeneration(GetDirectoryDownloadUrlRequest request);

        /// <summary>
        /// Starts the multiple file directories download link generation.
        /// </summary>
        /// <param name="request">The documents download link request.</param>
        /// <returns>If successful, the url to the backup document download link.</returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "startMultipleFileDirectoriesDownloadLinkGeneration")]
        DownloadAsyncToken StartMultipleFileDirectoriesDownloadLinkGeneration(GetMultipleFileDirectoriesDownloadUrlRequest request);

        /// <summary>
        /// Ends the download link generation.
        /// </summary>
        /// <param name="asyncToken">The asynchronous token.</param>
        /// <returns>The download asynchronous result object.</returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "endDownloadLinkGeneration")]
        DownloadAsyncResult EndDownloadLinkGeneration(DownloadAsyncToken asyncToken);

        /// <summary>
        /// Gets the file directories information.
        /// </summary>
        /// <param name="request">The get file directories information request.</param>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "getFileDirectoriesInfo")]
        FileDirectoriesInfo GetFileDirectoriesInfo(GetFileDirectoriesInfoRequest request);

        /// <summary>
        /// Finds the file.
        /// </summary>
        /// <param name="request">The find file request.</param>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "findFile")]
        IEnumerable<VfsFile> FindFile(FindFileRequest request);
    }
}
