namespace Replay.Reporting.Contracts
{
   using System.Runtime.Serialization;

   /// <summary>
   /// Its own contract name lets the serializer tell it apart from the base.
   /// </summary>
   [DataContract(Name = "selfReportRequest", Namespace = ManagementNamespace.Namespace)]
   public class SelfReportRequest : ReportRequestBase
   {
      // Nothing new right now. Deriving from ReportRequestBase
   }
}
