/*
 * Report request over chosen repositories. RepositoryIds starts empty and is filled in place.
 * RepositoryName has no DataMember attribute, so DataContractSerializer leaves it out.
 */
namespace Replay.Reporting.Contracts
{
   using System.Runtime.Serialization;

   [DataContract(Name = "repositoryReportRequest", Namespace = ManagementNamespace.Namespace)]
   public class RepositoryReportRequest : ReportRequestBase
   {
      public RepositoryReportRequest()
      {
         RepositoryIds = new RepositoryIdsCollection();
      }

      public string RepositoryName { get; set; }

      [DataMember(Name = "repositoryIds")]
      public RepositoryIdsCollection RepositoryIds { get; private set; }
   }
}
