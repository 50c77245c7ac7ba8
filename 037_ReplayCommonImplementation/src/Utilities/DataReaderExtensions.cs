namespace Replay.Common.Implementation.Utilities
{
    using System;
    using System.Data;
    using System.Globalization;

    /// <summary>
    /// The DataReaderExtensions class
    /// </summary>
    public static class DataReaderExtensions
    {
        /// <summary>
        /// Retrieves the column as a string
        /// </summary>
        /// <param name="dataReader">
        /// The dataReader instance.
        /// </param>
        /// <param name="columnName">
        /// Property to retrieve
        /// </param>
        /// <returns>
        /// Returns the string
        /// </returns>
        public static string GetString(this IDataReader dataReader, string columnName)
        {
            if (dataReader == null)
            {
                throw new ArgumentNullException("dataReader");
            }

            // A database NULL is DBNull.Value, not null, so this gives an empty string. Only a
            // null from the reader itself gives null.
            return dataReader[columnName] == null ? null : dataReader[columnName].ToString();
        }

        /// <summary>
        /// Retrieves the column as a Int32
        /// </summary>
        /// <param name="dataReader">
        /// The dataReader instance.
        /// </param>
        /// <param name="columnName">
        /// Property to retrieve
        /// </param>
        /// <returns>
        /// Returns the Int32
        /// </returns>
        public static int GetInt32(this IDataReader dataReader, string columnName)
        {
            if (dataReader == null)
            {
                throw new ArgumentNullException("dataReader");
            }

            // DBNull throws InvalidCastException here, because Convert handles null but not
            // DBNull.
            return dataReader[columnName].ToInt32();
        }

        /// <summary>
        /// Retrieves the column as a Int64
        /// </summary>
        /// <param name="dataReader">
        /// The dataReader instance.
        /// </param>
        /// <param name="columnName">
        /// Property to retrieve
        /// </param>
        /// <returns>
        /// Returns the Int64
        /// </returns>
        public static long GetInt64(this IDataReader dataReader, string columnName)
        {
            if (dataReader == null)
            {
                throw new ArgumentNullException("dataReader");
            }

            // Same DBNull rule as GetInt32.
            return dataReader[columnName].ToInt64();
        }

        /// <summary>
        /// Retrieves the column as a boolean
        /// </summary>
        /// <param name="dataReader">
        /// The dataReader instance.
        /// </param>
        /// <param name="columnName">
        /// Property to retrieve
        /// </param>
        /// <returns>
        /// Returns the boolean
        /// </returns>
        public static bool? GetBoolean(this IDataReader dataReader, string columnName)
        {
            if (dataReader == null)
            {
                throw new ArgumentNullException("dataReader");
            }

            // Both DBNull and a reference null
            // map to null.
            return dataReader[columnName] == null || Convert.IsDBNull(dataReader[columnName]) ? null : (bool?)Convert.ToBoolean(dataReader[columnName], CultureInfo.InvariantCulture);
        }
    }
}
