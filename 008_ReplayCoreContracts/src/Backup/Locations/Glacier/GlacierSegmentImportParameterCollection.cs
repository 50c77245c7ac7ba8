/*
 * Named collection of Glacier segment import parameters, serialized as
 * glacierSegmentImportParameters with items named glacierSegmentImportParameter.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Backup.Locations.Glacier
{
    [Serializable]
    [CollectionDataContract(Name = "glacierSegmentImportParameters", Namespace = GlobalConstants.Namespace, ItemName = "glacierSegmentImportParameter")]
    public class GlacierSegmentImportParameterCollection : System.Collections.ObjectModel.Collection<GlacierSegmentImportParameter>
    {
        public GlacierSegmentImportParameterCollection()
        {
        }

        /// <summary>
        /// Wraps the passed list rather than copying it, so edits through either one are visible in
        /// both.
        /// </summary>
        public GlacierSegmentImportParameterCollection(IList<GlacierSegmentImportParameter> parameters) : base(parameters)
        {
        }
    }
}
