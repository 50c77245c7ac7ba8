namespace Replay.Common.Contracts.PowerShellExecution
{
    using System.Runtime.Serialization;

    /// <summary>
    /// An abstract class used as a base class for strongly typed PowerShell script parameter values.
    /// </summary>
    [DataContract(Name = "powerShellParameterValueBase", Namespace = ContractNamespace.V_2010_05)]
    [KnownType(typeof(TransferScriptParameterBase))]
    [KnownType(typeof(SnapshotScriptParameter))]
    public abstract class PowerShellParameterValueBase
    {
    }
}
