namespace Replay.Common.Contracts.NetworkScanner
{
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// Collection of <see cref="SqlServerConnectivityRequest"/> objects.
    /// </summary>
    [CollectionDataContract(Name = "cqlServerConnectivityRequestCollection", ItemName = "sqlServerConnectivityRequest", Namespace = ContractNamespace.V_2010_05)]
    public class SqlServerConnectivityRequestCollection : Collection<SqlServerConnectivityRequest>
    {
    }
}
