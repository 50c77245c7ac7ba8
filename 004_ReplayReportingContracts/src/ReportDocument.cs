namespace Replay.Reporting.Contracts
{
   using System.ComponentModel.DataAnnotations;
   using System.Runtime.Serialization;

   [DataContract(Name = "coreReportDocument", Namespace = ManagementNamespace.Namespace)]
   public class ReportDocument
   {
      /// <summary>
      /// The serializer writes the byte array as a base64 string.
      /// </summary>
      [DataMember(Name = "content")]
      public byte[] Content { get; set; }

      /// <summary>
      /// Tells the reader how to interpret Content.
      /// </summary>
      [DataMember(Name = "format")]
      public ReportDocumentFormat Format { get; set; }
   }
}
