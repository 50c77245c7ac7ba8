/*
 * Serializable list of InstanceCredentials, written as an oracleInstancesCredentials element with
 * one instanceCredentials item per entry.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Oracle
{
    [CollectionDataContract(Name = "oracleInstancesCredentials", ItemName = "instanceCredentials", Namespace = Constants.ManagementApiContractNamespace)]
    [Serializable]
    public class InstancesCredentialsCollection : Collection<InstanceCredentials>
    {
    }
}
