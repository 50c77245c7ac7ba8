namespace Replay.Common.Contracts.PowerShellExecution
{
    using System.Runtime.Serialization;

    /// <summary>
    /// A strongly typed parameter for snapshot PowerShell scripts.
    /// </summary>
    [DataContract(Name = "snapshotScriptParameter", Namespace = ContractNamespace.V_2010_05)]
    public sealed class SnapshotScriptParameter : PowerShellParameterValueBase
    {
    }
}
