/*
 * Wraps the exceptions from transfer jobs in one serializable contract.
 */
namespace Replay.Core.Contracts.Transfer
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "transferJobsInfo", Namespace = "http://ralridor.com/management/api/2010/05")]
    [Serializable]
    public class TransferJobsInfo
    {
        [DataMember(Name = "exceptionCollection")]
        public TransferExceptionCollection ExceptionCollection { get; set; }
    }
}
