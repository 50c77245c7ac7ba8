using System.Linq;
using System.Runtime.Serialization;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Common.Contracts.Virtualization.ESXi;
using Replay.Common.Contracts.Virtualization.VSphereApi;
using Replay.Common.Implementation.Virtualization.VSphereApi;

namespace Replay.Core.Contracts.VSphere
{
    /// <summary>
    /// Represents a request for finding inventory objects of specific date by ID or name.
    /// </summary>
    [DataContract(Name = "findEsxServerObjectRequest", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class FindEsxServerObjectRequest : EsxServerSummaryRequest
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FindEsxServerObjectRequest"/> class.
        /// </summary>
        public FindEsxServerObjectRequest()
        {
            // Starts empty. While it is empty, Match always returns false, whatever the search
            // flags are.
            EsxTypeNameFilter = new StringCollection();
        }

        /// <summary>
        /// Gets or sets search phrase if clients doesn't know ID and just wants to find by name
        /// </summary>
        [DataMember(Name = "parentId")]
        public string SearchPhrase { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether search will be done by the folder Id.
        /// </summary>
        [DataMember(Name = "searchById")]
        public bool SearchById { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether search will be done by the folder name.
        /// </summary>
        [DataMember(Name = "searchByName")]
        public bool SearchByName { get; set; }
        
        /// <summary>
        /// Gets values indicating the kinds of VSphere managed objects that we will apply the Folder ID/Name filter on.
        /// </summary>
        [DataMember(Name = "esxTypeNameFilter")]
        public StringCollection EsxTypeNameFilter { get; private set; }

        /// <summary>
        /// Implements the filter used by the <paramref name="obj"/>.
        /// </summary>
        /// <param name="obj">The object to be applied against the filter.</param>
        /// <returns>Whether the object passes the filter or not.</returns>
        public bool Match(IEsxObject obj)
        {
            // Check the EsxType of the object first
            if (!EsxTypeNameFilter.Contains(obj.EsxType))
            {
                // The type filter is checked first, so an object whose type is not listed never
                // matches, even by id.
                return false;
            }

            // The id must be an exact, case-sensitive match. If both flags are false, no object
            // matches.
            if (SearchById && (obj.Id == SearchPhrase))
            {
                return true;
            }

            // Check the name of the VMware folder
            if (SearchByName && (obj.Name == SearchPhrase))
            {
                // Name matching is exact and case-sensitive, with no partial or wildcard match.
                return true;
            }

            return false;
        }
    }
}
