/*
 * Holds one day's transfer schedule items, with equality and hashing delegated to that item
 * collection.
 */
namespace Replay.Core.Contracts.Transfer.TransferSchedule
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "transfersAgenda", Namespace = "http://ralridor.com/management/api/2010/05")]
    [Serializable]
    public class TransfersAgenda
    {
        public TransfersAgenda()
        {
            // Starts with an empty collection, so day lookups in TransferScheduleConfiguration
            // find a list to read when the agenda is built in code.
            this.TransferScheduleItems = new TransferScheduleItemsCollection();
        }

        [DataMember(Name = "transferScheduleItemsCollection")]
        public TransferScheduleItemsCollection TransferScheduleItems { get; set; }

        public override bool Equals(object obj)
        {
            var agenda = obj as TransfersAgenda;

            // Agendas are equal when their item collections compare equal through the collection's
            // own Equals.
            return agenda != null && this.TransferScheduleItems.Equals(agenda.TransferScheduleItems);
        }

        public override int GetHashCode()
        {
            // Matches Equals by hashing only the item collection.
            return this.TransferScheduleItems.GetHashCode();
        }
    }
}
