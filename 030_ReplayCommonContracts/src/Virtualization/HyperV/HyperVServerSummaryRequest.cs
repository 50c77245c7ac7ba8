namespace Replay.Common.Contracts.Virtualization.HyperV
{
    using System.Runtime.Serialization;

    using Replay.Common.Contracts.Metadata;

    /// <summary>
    /// Request to get info about HyperV.
    /// </summary>
    [DataContract(Name = "hypervServerSummaryRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class HyperVServerSummaryRequest
    {       
        #region Public properties

        /// <summary>
        /// HyperV address.
        /// </summary>
        [DataMember(Name = "hypervHost")]
        public string HyperVHost { get; set; }

        /// <summary>
        /// HyperV service port.
        /// </summary>
        [DataMember(Name = "hypervPort")]
        public int HyperVPort { get; set; }

        /// <summary>
        /// User login.
        /// </summary>
        [DataMember(Name = "userName")]
        public string UserName { get; set; }
        
        /// <summary>
        /// User password.
        /// </summary>
        [DataMember(Name = "password")]
        public string Password { get; set; }

        #endregion

        #region Constructors
        
        /// <summary>
        /// Constructor.
        /// </summary>
        public HyperVServerSummaryRequest()
        {
            // This sets the default port for the parameterless constructor only. The other
            // constructor takes whatever port it is given, including 0.
            HyperVPort = 8006;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="host">HyperV host.</param>
        /// <param name="port">HyperV service port.</param>
        /// <param name="credentials">User Credentials.</param>
        public HyperVServerSummaryRequest(string host, int port, BaseCredentials credentials)
        {
            HyperVHost = host;
            HyperVPort = port;
            // The password is copied in decrypted form, so this request carries it in plain text.
            // A null credentials argument throws NullReferenceException here.
            UserName = credentials.UserName;
            Password = credentials.PasswordDecrypted;
        }

        #endregion
    }
}
