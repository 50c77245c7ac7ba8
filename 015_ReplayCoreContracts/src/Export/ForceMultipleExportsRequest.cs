using System.Runtime.Serialization;
using System.ComponentModel;

namespace Replay.Core.Contracts.Export
{
    /// <summary>
    /// Data required when forcing an export
    /// </summary>
    [DataContract(Name = "forceMultipleExportsRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    [Description("Data required when forcing a set of exports for protected machines")]
    public sealed class ForceMultipleExportsRequest
    {
        /// <summary>
        /// A collection of requests to force exports
        /// </summary>
        [DataMember(Name = "exportRequests")]
        [Description("A set of requests to force exports")]
        public ForceExportRequestCollection ExportRequests { get; set; }
    }
}
