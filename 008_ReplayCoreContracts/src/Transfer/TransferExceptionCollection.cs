/*
 * Serializable list of InvalidOperationException items, written with item elements named
 * "transferException".
 */
namespace Replay.Core.Contracts.Transfer
{
    using System;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    [CollectionDataContract(Name = "transferExceptionCollection", ItemName = "transferException", Namespace = "http://ralridor.com/management/api/2010/05")]
    [Serializable]
    public class TransferExceptionCollection : Collection<InvalidOperationException>
    {
    }
}
