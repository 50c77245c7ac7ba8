/*
 * Data contract holding the paper kind and page orientation for report layout; its contract name
 * is "reportingConfiguration", not the class name.
 */
using System;
using System.Runtime.Serialization;
using Replay.Reporting.Contracts;

namespace Replay.Core.Contracts.Reporting.Configuring
{
    [Serializable]
    [DataContract(Name = "reportingConfiguration", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class PageLayoutConfiguration
    {
        [DataMember(Name = "paperKind")]
        public PaperKind PaperKind { get; set; }

        [DataMember(Name = "pageOrientation")]
        public PageOrientation PageOrientation { get; set; }
    }
}
