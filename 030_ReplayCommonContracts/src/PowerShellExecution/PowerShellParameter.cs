namespace Replay.Common.Contracts.PowerShellExecution
{
    using System.Runtime.Serialization;

    /// <summary>
    /// PowerShell parameter.
    /// </summary>
    [DataContract(Name = "powerShellParameter", Namespace = ContractNamespace.V_2010_05)]
    public class PowerShellParameter
    {
        /// <summary>
        /// Gets or sets the name of the parameter.
        /// </summary>
        [DataMember(Name = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the parameter value.
        /// </summary>
        [DataMember(Name = "powerShellParameterValue")]
        public PowerShellParameterValueBase ParameterValue { get; set; }
    }
}
