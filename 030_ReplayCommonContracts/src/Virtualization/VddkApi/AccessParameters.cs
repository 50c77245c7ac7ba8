namespace Replay.Common.Contracts.Virtualization.VddkApi
{
    using System.Runtime.Serialization;

    /// <summary>
    /// The access parameters for VDDK API.
    /// </summary>
    [DataContract(Name = "accessParameters", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class AccessParameters
    {
        #region Public properties

        /// <summary>
        /// Gets or sets the machine name.
        /// </summary>
        [DataMember(Name = "machineName")]
        public string MachineName { get; set; }

        /// <summary>
        /// Gets or sets the connect parameters.
        /// </summary>
        [DataMember(Name = "connectParameters")]
        public ConnectParameters ConnectParameters { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AccessParameters"/> class.
        /// </summary>
        public AccessParameters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AccessParameters"/> class.
        /// </summary>
        /// <param name="machineName">The virtual machine name.</param>
        /// <param name="connectParameters">The connect parameters.</param>
        public AccessParameters(string machineName, ConnectParameters connectParameters)
        {
            // Both values are stored as given, without any null check. A null ConnectParameters
            // only fails later, when something reads its members.
            MachineName = machineName;
            ConnectParameters = connectParameters;
        }

        #endregion
    }
}
