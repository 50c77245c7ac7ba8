namespace Replay.Common.Contracts.NetworkScanner
{
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// Collection of <see cref="SqlServerInfo"/> objects.
    /// </summary>
    [CollectionDataContract(Name = "sqlServerInfoCollection", ItemName = "sqlServerInfo", Namespace = ContractNamespace.V_2010_05)]
    public class SqlServerInfoCollection : Collection<SqlServerInfo>
	{
    }
}
