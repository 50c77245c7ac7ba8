/*
 * Reads typed values from named reader columns and formats values as strings, optionally for where
 * comparisons.
 */
using System.Data;

namespace DatabaseClient.Contracts.TypeConversion
{
    public interface IConversionProvider
    {
        T GetValue<T>(string rowName, IDataReader reader);

        string SetValue<T>(T value, bool isForWhereComparison = false);
    }
}
