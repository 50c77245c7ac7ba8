using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.Transfer
{
    /// <summary>
    /// How the service completes a volume image whose transfer was incomplete.
    /// </summary>
    [DataContract]
    public class VolumeImageTransformParameters
    {
    }
}
