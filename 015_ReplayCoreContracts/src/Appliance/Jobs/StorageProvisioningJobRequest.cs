/*
 * Top-level background job request for storage provisioning. It holds one
 * CreateApplianceVolumeJobRequest per volume, and each of those is a child job request.
 */
using System.Runtime.Serialization;
using System.ComponentModel;

namespace Replay.Core.Contracts.Appliance.Jobs
{
    /// <summary>
    /// A request to perform storage provisioning
    /// </summary>
    [DataContract(Name = "storageProvisioningJobRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    [Description("A request to perform storage provisioning")]
    public sealed class StorageProvisioningJobRequest : Core.Contracts.BackgroundJobs.BackgroundJobRequest
    {
        /// <summary>
        /// A collection of CreateApplianceVolumeJobRequest
        /// </summary>
        [DataMember(Name = "createApplianceVolumeRequests")]
        [Description("A collection of requests for separate volumes, for example, repository volume, recovery partition etc")]
        public CreateApplianceVolumeJobRequestCollection CreateApplianceVolumeRequests
        {
            // No constructor creates the collection, so it is null until assigned, and iterating
            // it unset throws NullReferenceException.
            get;
            set;
        }
    }
}
