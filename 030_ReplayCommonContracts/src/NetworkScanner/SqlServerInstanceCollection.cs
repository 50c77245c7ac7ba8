namespace Replay.Common.Contracts.NetworkScanner
{
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// Collection of <see cref="SqlServerInstance"/> objects.
    /// </summary>
    [CollectionDataContract(Name = "sqlServerInstanceCollection", ItemName = "sqlServerInstance", Namespace = ContractNamespace.V_2010_05)]
    public class SqlServerInstanceCollection : Collection<SqlServerInstance>
	{ 
    }
}
