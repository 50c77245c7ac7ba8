/*
 * Data contract holding one boolean status flag; its contract name keeps the capitalized class
 * name, unlike the camel-case names used elsewhere.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication
{
    [DataContract(Namespace = "http://ralridor.com/management/api/2010/05", Name = "PokeVolumeImageCommittingProcessStatus")]
    public class PokeVolumeImageCommittingProcessStatus
    {
        #region Properties
        [DataMember(Name = "status")]
        public bool Status
        {
            get; set;
        }
        #endregion


    }
}
