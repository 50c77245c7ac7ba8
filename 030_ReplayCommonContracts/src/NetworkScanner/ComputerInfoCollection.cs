namespace Replay.Common.Contracts.NetworkScanner
{
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// Collection of <see cref="ComputerInfo"/> objects.
    /// </summary>
    [CollectionDataContract(Name = "computerInfoCollection", ItemName = "computerInfo", Namespace = ContractNamespace.V_2010_05)]
    public class ComputerInfoCollection : Collection<ComputerInfo>
    {
    }
}
