using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.BootCdBuilder.Jobs
{
    /// <summary>
    /// Represents a request to add UltraVNC to the image.
    /// </summary>
    [DataContract(Name = "addUltraVncJobRequest")]
    public class AddUltraVncJobRequest : ChildBackgroundJobRequest
    {
        /// <summary>
        /// Gets or sets the full path to the cmd file starting UltraVNC.
        /// </summary>
        [DataMember(Name = "cmdFile")]
        public string CmdFile { get; set; }

        /// <summary>
        /// Gets or sets the full path to UltraVNC configuration file.
        /// </summary>
        [DataMember(Name = "iniFile")]
        public string IniFile { get; set; }

        /// <summary>
        /// Gets or sets the password to enter the ISO.
        /// </summary>
        [DataMember(Name = "password")]
        public string Password { get; set; }

        /// <summary>
        /// Gets or sets the port number others should use to connect to.
        /// </summary>
        [DataMember(Name = "port")]
        public int Port { get; set; }

        /// <summary>
        /// Gets or sets the value specifying whether the port is random and unknown.
        /// </summary>
        [DataMember(Name = "autoSelectPort")]
        public bool AutoSelectPort { get; set; }

        /// <summary>
        /// Gets or sets summary.
        /// </summary>
        [DataMember(Name = "summary")]
        public string Summary { get; set; }
    }
}
