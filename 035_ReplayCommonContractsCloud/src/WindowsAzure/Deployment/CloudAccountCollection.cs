/*
 * Serializes a list of CloudAccount items under cloudAccountCollection, naming each item element
 * cloudConfiguration rather than cloudAccount.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Cloud.WindowsAzure.Deployment
{
    [CollectionDataContract(
        ItemName = "cloudConfiguration",
        Name = "cloudAccountCollection",
        Namespace = "http://backupservice.example/management/api/2010/05")]
    [Serializable]
    public class CloudAccountCollection : Collection<CloudAccount>
    {
    }
}
