namespace Replay.Common.Contracts.Virtualization.HyperV
{
    using System.Runtime.Serialization;

    using Replay.Common.Contracts.Metadata;

    /// <summary>
    /// This class reflects the HyperV instance credentials.
    /// </summary>
    [DataContract(Name = "hypervCredential", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class HyperVCredential : BaseCredentials
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HyperVCredential"/> class.
        /// </summary>
        public HyperVCredential()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HyperVCredential"/> class.
        /// </summary>
        /// <param name="credentials">The credentials.</param>
        public HyperVCredential(BaseCredentials credentials) : base(credentials, true)
        {
        }

        #region Public properties

        /// <summary>
        /// Host name.
        /// </summary>
        [DataMember(Name = "hostName")]
        public string HostName { get; set; }

        #endregion
    }
}
