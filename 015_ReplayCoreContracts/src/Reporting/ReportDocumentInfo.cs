/*
 * Describes one generated report document by its ID, name, description, request time and expiry
 * time. It also defines a list type that serializes each entry under the element name
 * "reportDocumentInfo".
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Reporting
{
    [DataContract(Name = "reportDocumentInfo", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class ReportDocumentInfo
    {
        [DataMember(Name = "reportId")]
        public Guid ReportId { get; set; }
        
        [DataMember(Name = "name")]
        public string Name { get; set; }
        
        [DataMember(Name = "description")]
        public string Description { get; set; }
        
        [DataMember(Name = "requestedAt")]
        public DateTime RequestedAt { get; set; }
        
        [DataMember(Name = "expiresAt")]
        public DateTime ExpiresAt { get; set; }
    }
    
    [CollectionDataContract(ItemName = "reportDocumentInfo", Name = "reportDocumentInfoCollection", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class ReportDocumentInfoCollection : Collection<ReportDocumentInfo>
    {
        public ReportDocumentInfoCollection()
        {
        }

        /// <summary>
        /// The base constructor wraps the given list instead of copying it, so changes made through
        /// either one show in both. A null list throws ArgumentNullException.
        /// </summary>
        public ReportDocumentInfoCollection(IList<ReportDocumentInfo> list) : base(list)
        {
        }
    }

}
