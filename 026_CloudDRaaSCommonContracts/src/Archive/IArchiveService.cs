/*
 * Declares the node service that moves recovery points to and from cloud archives. Import and
 * export follow the same pattern. A start call returns a job id: inside ArchiveImportResponse for
 * import, and as a bare Guid for export. The matching progress and cancel calls take that job id.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;

using Cloud.Common.Contracts.Common;
using Cloud.DRaaS.Common.Contracts.Common;

namespace Cloud.DRaaS.Common.Contracts.Archive
{
    [ServiceContract(Namespace = "http://services.example/v7/2016/03")]
    [CloudServiceContract(
        ApplicationName = "Services",
        Namespace = "draas",
        ListenerOptions = ListenerOptions.WcfSecurityTcpInternal)]
    public interface IArchiveService : ICloudService, IPingableService, IStoppableService
    {
        /// <summary>
        /// None of these WebInvoke attributes sets Method, so the WCF default of POST applies.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "startArchiveImport")]
        ArchiveImportResponse StartArchiveImport(ArchiveImportRequest request);

        /// <summary>
        /// The returned ArchiveJobProgress carries byte counts, a status and a failure reason for
        /// the job.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "archiveImportProgress")]
        ArchiveJobProgress GetArchiveImportProgress(Guid archiveJobId);

        [OperationContract]
        [WebInvoke(UriTemplate = "cancelArchiveImport")]
        void CancelArchiveImport(Guid archiveJobId);

        [OperationContract]
        [WebInvoke(UriTemplate = "startArchiveExport")]
        Guid StartArchiveExport(ArchiveExportRequest request);

        [OperationContract]
        [WebInvoke(UriTemplate = "archiveExportProgress")]
        ArchiveJobProgress GetArchiveExportProgress(Guid archiveJobId);

        [OperationContract]
        [WebInvoke(UriTemplate = "cancelArchiveExport")]
        void CancelArchiveExport(Guid archiveJobId);
    }
}
