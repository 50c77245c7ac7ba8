namespace Cloud.DRaaS.Common.StorageService.Client
{
    /// <summary>
    /// Counters exposed as public fields so they serialize as data members; callers read and add to
    /// them directly.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute]
    public class StorageServiceClientStats
    {
        [System.Runtime.Serialization.DataMemberAttribute] public long BytesSent;

        [System.Runtime.Serialization.DataMemberAttribute] public long BytesReceived;
    }
}
