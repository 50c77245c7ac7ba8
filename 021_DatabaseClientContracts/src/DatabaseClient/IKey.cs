/*
 * A record key that renders itself as a where-clause string through a conversion provider.
 */
using DatabaseClient.Contracts.TypeConversion;

namespace DatabaseClient.Contracts.DatabaseClient
{
    public interface IKey
    {
        string GetWhereClauseString(IConversionProvider conversionHelper);

        bool Equals(IKey otherKey);
    }
}
