namespace Replay.Common.Contracts.PowerShellExecution
{
    using System.Runtime.Serialization;

    /// <summary>
    /// A strongly typed parameter, to be used for appending the "-prescript" switch to ProcessPrimingBackups.ps1.
    /// </summary>
    [DataContract(Name = "transferPrescriptParameter", Namespace = ContractNamespace.V_2010_05)]
    public sealed class TransferPrescriptParameter : TransferScriptParameterBase
    {
    }
}
