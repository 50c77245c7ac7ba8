namespace Replay.Core.Contracts.Licensing
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The outcome of one call to the license portal.
    /// </summary>
    [Serializable]
    [DataContract(Name = "phoneHomeSessionResult", Namespace = Namespaces.DataContract)]
    public class PhoneHomeSessionResult
    {
        [DataMember(Name = "isSuccessful")]
        public bool IsSuccessful { get; set; }

        [DataMember(Name = "message")]
        public string Message { get; set; }
    }
}
