/*
 * Describes one volume to create as a child background job: how to create its virtual disk and
 * what content to place on it. StorageProvisioningJobRequest gathers these in a collection.
 */
using System.Runtime.Serialization;
using System.ComponentModel;
using Replay.Common.Contracts.Appliance;

namespace Replay.Core.Contracts.Appliance.Jobs
{
    /// <summary>
    /// A request to create appliance volume 
    /// </summary>
    [DataContract(Name = "createApplianceVolumeJobRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    [Description("A request to create appliance volume")]
    public sealed class CreateApplianceVolumeJobRequest : Core.Contracts.BackgroundJobs.ChildBackgroundJobRequest
    {
        /// <summary>
        /// Volume creation parameters
        /// </summary>
        [DataMember(Name = "creationParameters")]
        [Description("Creation parameters specific to this particular volume")]
        public VirtualDiskCreationParametersBase CreationParameters
        {
            get;
            set;
        }

        /// <summary>
        /// Volume content installation parameters
        /// </summary>
        [DataMember(Name = "contentParameters")]
        [Description("Content parameters specific to this particular volume")]
        public Contracts.Appliance.VirtualDiskContent.ContentParameters.VirtualDiskContentParameters ContentParameters
        {
            // Declared as the VirtualDiskContentParameters base. Its KnownType list lets a
            // RepositoryContentParameters or VirtualStandbyContentParameters instance travel here,
            // and that subclass's ApplianceVolumeType tells which kind it is.
            get;
            set;
        }
    }
}
