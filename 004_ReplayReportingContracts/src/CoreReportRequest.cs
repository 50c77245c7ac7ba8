/*
 * Report request over a set of cores. The constructor creates an empty CoreIds list, and because
 * the setter is private, callers fill that list in place.
 */
namespace Replay.Reporting.Contracts
{
   using System.Runtime.Serialization;

   [DataContract(Name = "coreReportRequest", Namespace = ManagementNamespace.Namespace)]
   public class CoreReportRequest : ReportRequestBase
   {
      public CoreReportRequest()
      {
         CoreIds = new DatabaseCoreIdsCollection();
      }

      [DataMember(Name = "coreIds")]
      public DatabaseCoreIdsCollection CoreIds { get; private set; }
   }
}
