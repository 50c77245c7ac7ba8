/*
 * Collection contract for export parameters, with each item serialized as an
 * "exportToRemoteMachineParameters" element.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Oracle.Rman
{
    [CollectionDataContract(Name = "exportToRemoteMachineParametersCollection", ItemName = "exportToRemoteMachineParameters", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class ExportToRemoteMachineParametersCollection : Collection<ExportToRemoteMachineParameters>
    {
        public ExportToRemoteMachineParametersCollection()
        {
        }

        /// <summary>
        /// Wraps the passed list rather than copying it, so a change made through either one is
        /// seen through both.
        /// </summary>
        public ExportToRemoteMachineParametersCollection(IList<ExportToRemoteMachineParameters> list) : base(list)
        {
        }
    }
}
