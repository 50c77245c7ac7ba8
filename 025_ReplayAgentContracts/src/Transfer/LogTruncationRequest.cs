/*
 * States which target components should have their logs truncated and which components exist, both
 * as TargetComponentTypes values.
 */
namespace Replay.Agent.Contracts.Transfer
{
   using System.Runtime.Serialization;

   using Replay.Common.Contracts.Transfer;

   [DataContract(Name = "logTruncationRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class LogTruncationRequest
    {
       [DataMember(Name = "logTruncationTargets", IsRequired = false)]
       public TargetComponentTypes LogTruncationTargets { get; set; }

       [DataMember(Name = "existTargetComponents", IsRequired = false)]
       public TargetComponentTypes ExistTargetComponents { get; set; }
    }
}
