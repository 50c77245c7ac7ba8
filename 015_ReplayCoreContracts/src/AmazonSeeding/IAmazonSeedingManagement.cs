using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Web;
using Replay.Common.Contracts.Cloud.Amazon.Seeding;
using Replay.ServiceHost.Contracts.Hosting;
using WCFClientBase;

namespace Replay.Core.Contracts.AmazonSeeding
{
    /// <summary>
    /// Management service for Amazon import/export jobs.
    /// </summary>
    [ServiceContract(Namespace = "http://ralridor.com/management/api/2010/05")]
    [ManagementService("amazonSeeding/")]
    public interface IAmazonSeedingManagement
    {
        /// <summary>
        /// Validates import/export job request. 
        /// </summary>
        /// <param name="request">Amazon seed job request parameters.</param>
        [WebInvoke(UriTemplate = "validate", Method = "POST")]
        [Description("Validate import/export job request")]
        [FaultContract(typeof(ServerError))]
        void ValidateRequest(AmazonSeedJobRequest request);

        /// <summary>
        /// Creates new import/export job.
        /// </summary>
        /// <param name="request">Amazon seed job request parameters.</param>
        [WebInvoke(UriTemplate = "createJob", Method = "POST")]
        [Description("Create new import/export job")]
        [FaultContract(typeof(ServerError))]
        void CreateJob(AmazonSeedJobRequest request);

        /// <summary>
        /// Updates the import/export job.
        /// </summary>
        /// <param name="jobId">The job id.</param>
        /// <param name="request">The seed job parameters.</param>
        [WebInvoke(UriTemplate = "updateJob/{jobId}", Method = "POST")]
        [Description("Update exist import/export job")]
        [FaultContract(typeof(ServerError))]
        void UpdateJob(string jobId, AmazonSeedJobRequest request);

        /// <summary>
        /// Cancels the import/export job.
        /// </summary>
        /// <param name="accountId">The account id.</param>
        /// <param name="jobId">The job id.</param>
        [WebInvoke(UriTemplate = "cancelJob/{accountId}/{jobId}", Method = "POST")]
        [Description("Cancel exist import/export job")]
        [FaultContract(typeof(ServerError))]
        void CancelJob(string accountId, string jobId);

        /// <summary>
        /// Gets import and export jobs.
        /// </summary>
        /// <param name="accountId">The account id.</param>
        [WebInvoke(UriTemplate = "seedJobs/{accountId}", Method = "PUT")]
        [Description("Gets import and export jobs")]
        [FaultContract(typeof(ServerError))]
        SeedJobCollection SeedJobList(string accountId);
    }
}
