/*
 * Reports whether an application's support is enabled, with optional server error details, and
 * supplies a hash built from both.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata
{
    [DataContract(Name = "applicationSupportStatus", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class ApplicationSupportStatus
    {
        [DataMember(Name = "isEnabled", Order = 1)]
        public bool IsEnabled { get; set; }

        [DataMember(Name = "errorDetails", EmitDefaultValue = false, Order = 2)]
        public WCFClientBase.ServerError ErrorDetails { get; set; }

        /// <summary>
        /// Overrides GetHashCode but not Equals, so equality stays reference-based. The hash is
        /// IsEnabled's hash, XORed with ErrorDetails' hash when that is present.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = IsEnabled.GetHashCode();

            if (ErrorDetails != null)
                hash ^= ErrorDetails.GetHashCode();

            return hash;
        }
    }
}
