namespace Replay.Common.Contracts.PowerShellExecution
{
    using System;
    using System.IO;
    using System.Runtime.Serialization;

    /// <summary>
    /// PowerShell configuration.
    /// </summary>
    [Serializable]
    [DataContract(Name = "powerShellConfiguration", Namespace = ContractNamespace.V_2010_05)]
    public class PowerShellConfiguration
    {
        /// <summary>
        /// The scripts directory name.
        /// </summary>
        private const string DirectoryName = @"RalriDor\Scripts";

        /// <summary>
        /// Initializes a new instance of the <see cref="PowerShellConfiguration"/> class.
        /// </summary>
        public PowerShellConfiguration()
        {
            // The path is resolved on the machine that constructs the object. A deserialized
            // instance keeps the sender's path because the constructor is not run.
            this.ScriptsDirectory = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                DirectoryName);
            this.MachineStatusInfo = MachineStatus.NotExported;
            this.IsRunInRemoteRunspace = false;
        }

        /// <summary>
        /// Gets or sets the directory for scripts.
        /// </summary>
        [DataMember(Name = "scriptsDirectory")]
        public string ScriptsDirectory { get; set; }

        /// <summary>
        /// Gets or sets the machine status info.
        /// </summary>
        /// <value>
        /// The machine status info.
        /// </value>
        [DataMember(Name = "machineStatusInfo")]
        public MachineStatus MachineStatusInfo { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether scripts are run in a remote runspace.
        /// </summary>
        [DataMember(Name = "isRunInRemoteRunspace")]
        public bool IsRunInRemoteRunspace { get; set; }

        /// <summary>
        /// Determines whether the specified object is an equal configuration.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as PowerShellConfiguration;

            // The as-cast yields null both for a null argument and for any other type, so both
            // return false.
            if (other == null)
            {
                return false;
            }

            // IsRunInRemoteRunspace is left out, so configurations that differ only in that flag
            // compare equal. The path comparison is ordinal and case-sensitive.
            return this.ScriptsDirectory == other.ScriptsDirectory
                   && this.MachineStatusInfo == other.MachineStatusInfo;
        }

        /// <summary>
        /// Gets the hash code for this object.
        /// </summary>
        public override int GetHashCode()
        {
            // This hashes exactly the two fields Equals compares. Keep both methods in step if
            // members are added.
            return (this.ScriptsDirectory != null ? this.ScriptsDirectory.GetHashCode() : 0) ^ this.MachineStatusInfo.GetHashCode();
        }
    }
}
