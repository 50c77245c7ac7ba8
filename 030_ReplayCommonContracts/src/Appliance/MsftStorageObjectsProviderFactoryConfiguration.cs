using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Appliance
{
    /// <summary>
    ///    Represents storage objects provider configuration options.
    /// </summary>
    [Serializable]
    [DataContract(
        Name = "msftStorageObjectsProviderFactoryConfiguration",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public sealed class MsftStorageObjectsProviderFactoryConfiguration
    {
        /// <summary>
        ///     Describes the amount of retry attempts performed by Storage provider.
        /// </summary>
        [DataMember(
            Name = "retryCount")]
        public uint RetryCount { get; set; }

        /// <summary>
        ///     Describes the amount of time Storage provider waits between retries.
        /// </summary>
        [DataMember(
            Name = "retryWaitTimeout")]
        public TimeSpan RetryWaitTimeout { get; set; }

        #region .   Constructors    .
        /// <summary>
        ///     Initializes a new instance of the <see cref="MsftStorageObjectsProviderFactoryConfiguration" /> class.
        /// </summary>
        public MsftStorageObjectsProviderFactoryConfiguration()
        {
            // With these defaults the provider makes up to 5 retries, one minute apart, so a run
            // of failures can wait about 5 minutes in total. A deserialized instance does not get
            // these defaults, and missing elements come through as 0 and TimeSpan.Zero.
            RetryCount = 5;
            // One minute between attempts.
            RetryWaitTimeout = TimeSpan.FromMinutes(1);
        }
        #endregion
    }
}
