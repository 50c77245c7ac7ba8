/*
 * Serves as the abstract base for transfer schedule entries. XmlInclude and KnownType let
 * XmlSerializer and DataContractSerializer resolve IntervalTransferScheduleItem where a member is
 * typed as this base. Any new subtype must be listed in both.
 */
namespace Replay.Core.Contracts.Transfer.TransferSchedule
{
    using System;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [DataContract(Name = "transferScheduleItem", Namespace = "http://ralridor.com/management/api/2010/05")]
    [Serializable]
    [XmlInclude(typeof(IntervalTransferScheduleItem))]
    [KnownType(typeof(IntervalTransferScheduleItem))]
    public abstract class TransferScheduleItem
    {
        protected TransferScheduleItem()
        {            
        }
    }
}
