/*
 * Serializable list of volume creation requests, used by StorageProvisioningJobRequest.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
 
namespace Replay.Core.Contracts.Appliance.Jobs
{
    /// <summary>
    /// No ItemName is given, so each item uses its type's contract name.
    /// </summary>
    [CollectionDataContract(Name = "createApplianceVolumeJobRequestCollection", Namespace = "http://ralridor.com/management/api/2010/05")]
    public sealed class CreateApplianceVolumeJobRequestCollection : Collection<CreateApplianceVolumeJobRequest>
    {
    }
}
