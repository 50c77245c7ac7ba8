using System.Globalization;
using Cloud.DRaaS.Common.Contracts.ClientIdentification;

namespace Cloud.DRaaS.Common.Contracts.Storage
{
    /// <summary>
    /// Names of the files that the storage service keeps beside a client's files.
    /// </summary>
    public static class StorageServiceNamingHelper
    {
        /// <summary>
        /// Name of the writable data file that one client keeps over an underlying file.
        /// </summary>
        public static string GetWritableFileName(string underlyingFileName, ClientId clientId)
        {
            return string.Format(CultureInfo.InvariantCulture, StorageServiceConstants.DataFileNameFormat, underlyingFileName, clientId.Id);
        }
    }
}
