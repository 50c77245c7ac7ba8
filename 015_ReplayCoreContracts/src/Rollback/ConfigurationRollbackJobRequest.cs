/*
 * Child rollback request subtype that adds no members and inherits everything from
 * ChildRollbackJobRequest.
 */
namespace Replay.Core.Contracts.Rollback
{
    using System.Runtime.Serialization;

    [DataContract(Name = "configurationRollbackJobRequest")]
    public class ConfigurationRollbackJobRequest : ChildRollbackJobRequest
    {
         
    }
}
