using System.Runtime.Serialization;
using Cloud.Common.Contracts.Common;

namespace Cloud.Common.Contracts.Commands
{
    /// <summary>
    /// Abstract command message.
    /// </summary>
    [DataContract(Namespace = Constants.Namespace)]
    public abstract class CommandMessage : CloudMessage
    {
        /// <summary>
        /// Command identifier.
        /// </summary>
        [DataMember]
        public string CommandId { get; set; }
    }
}
