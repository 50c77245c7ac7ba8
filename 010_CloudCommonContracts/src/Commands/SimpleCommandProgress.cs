using System.Runtime.Serialization;

using Cloud.Common.Contracts.Common;

namespace Cloud.Common.Contracts.Commands
{
    /// <summary>
    /// Represents simple command execution progress, just percentage and message.
    /// </summary>
    [DataContract(Namespace = Constants.Namespace)]
    public class SimpleCommandProgress : CommandProgress
    {
        /// <summary>
        /// Execution progress in percents, not defined for indeterminated progress.
        /// </summary>
        [DataMember]
        public double? ProgressPercentage { get; set; }
        
        /// <summary>
        /// A description of the current operation, if applicable.
        /// </summary>
        [DataMember]
        public string ProgressMessage { get; set; }
    }
}
