/*
 * Azure storage account archive target, also marked Serializable for binary serialization.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.Archive
{
    [Serializable]
    [DataContract]
    public class AzureArchiveLocation : CloudArchiveLocation
    {
        [DataMember]
        public string StorageAccountName { get; set; }

        [DataMember]
        public string StorageAccountKey { get; set; }

        public string StorageAccountConnectionString
        {
            // Not a DataMember. It is rebuilt from the name and key on every read, with HTTPS as
            // the protocol and a trailing semicolon.
            get { return string.Format(CultureInfo.InvariantCulture, "DefaultEndpointsProtocol=https;AccountName={0};AccountKey={1};", StorageAccountName, StorageAccountKey); }
        }
    }
}
