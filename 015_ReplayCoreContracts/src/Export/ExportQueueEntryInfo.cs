namespace Replay.Core.Contracts.Export
{
   using System;
   using System.ComponentModel;
   using System.Runtime.Serialization;

   using WCFClientBase;

   using Replay.Core.Contracts.BackgroundJobs;

   /// <summary>
   /// Info about an entry in the export queue.
   /// </summary>
   [DataContract(Name = "exportQueueEntryInfo", Namespace = PluginServiceIdentifiers.ManagementServiceNamespace)]
   [Description("Info about an entry in the export queue.")]
   public class ExportQueueEntryInfo
   {
      /// <summary>
      /// Gets or sets the agent id.
      /// </summary>
      [DataMember(Name = "agentId")]
      public Guid AgentId
      {
         get;
         set;
      }

      /// <summary>
      /// Gets or sets the agent display name.
      /// </summary>
      [DataMember(Name = "agentDisplayName")]
      public string AgentDisplayName
      {
         get;
         set;
      }

      /// <summary>
      /// Gets or sets the entry export job info.
      /// </summary>
      [DataMember(Name = "exportJobInfo")]
      public BackgroundJobInfo ExportJobInfo
      {
         get;
         set;
      }

      /// <summary>
      /// Gets or sets the export job request.
      /// </summary>
      [DataMember(Name = "exportJobRequest")]
      public BackgroundJobRequest ExportJobRequest
      {
         // This is typed as the base BackgroundJobRequest. A derived request, such as
         // ExportJobRequest, round-trips only if the serializer knows that derived type.
         get;
         set;
      }

      /// <summary>
      /// Gets or sets the export job id.
      /// </summary>
      [DataMember(Name = "id")]
      public Guid Id
      {
         // This is the export job's id, not the agent's id. AgentId is stored separately.
         get;
         set;
      }

      /// <summary>
      /// Gets or sets the export job priority.
      /// </summary>
      [DataMember(Name = "priority")]
      public ExportJobPriority Priority
      {
         get;
         set;
      }

      /// <summary>
      /// Gets or sets the last export job error.
      /// </summary>
      [DataMember(Name = "lastError")]
      public EncapsulatedException LastError
      {
         get;
         set;
      }

      /// <summary>
      /// Gets or sets the queue entry status.
      /// </summary>
      [DataMember(Name = "status")]
      public ExportQueueEntryStatus Status
      {
         get;
         set;
      }

      /// <summary>
      /// This is a plain text label. Its value is not tied to Priority or Status in this class.
      /// </summary>
      [DataMember(Name = "displayExportType")]
      public string DisplayExportType { get; set; }
   }
}
