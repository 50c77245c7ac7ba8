// Stand-in for the Oracle data provider's connection (the served package has no build for .NET Framework): the type that the Oracle contracts hand around.
namespace Oracle.ManagedDataAccess.Client
{
    /// <summary>
    /// A connection to an Oracle database instance.
    /// </summary>
    public sealed class OracleConnection
    {
    }
}
