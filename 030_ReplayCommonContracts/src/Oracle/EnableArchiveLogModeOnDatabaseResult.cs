/*
 * Result object holding a state value and an optional chain of exception details;
 * FillExceptionDetails lets one result record several failures without losing earlier ones.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Replay.Common.Contracts.Oracle
{
    [DataContract(Name = "enableArchiveLogModeOnDatabaseResult",
                  Namespace = "http://backup.example/management/api/2010/05")]
    public class EnableArchiveLogModeOnDatabaseResult
    {
        [DataMember(Name = "state")]
        public EnableArchiveLogModeStates State { get; set; }

        [DataMember(Name = "exceptionDetails")]
        public ExceptionDetail ExceptionDetails { get; set; }

        /// <summary>
        /// The first call stores the detail at the top. Each later call follows InnerException
        /// links to the end and appends there, so recording A and then B gives the chain A, then B.
        /// </summary>
        public void FillExceptionDetails(Exception ex)
        {
            if (ExceptionDetails == null)
            {
                ExceptionDetails = new ExceptionDetail(ex);
                return;
            }
            var innermostDetail = ExceptionDetails;
            while (innermostDetail.InnerException != null)
                innermostDetail = innermostDetail.InnerException;

            innermostDetail.InnerException = new ExceptionDetail(ex);
        }
    }
}
