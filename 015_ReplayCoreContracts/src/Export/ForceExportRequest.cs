namespace Replay.Core.Contracts.Export
{
   using System.ComponentModel;
   using System.Runtime.Serialization;
 
   using Replay.Core.Contracts.RecoveryPoints;


   /// <summary>
   /// Data required when forcing an export.
   /// </summary>
   [DataContract(Name = "forceExport", Namespace = PluginServiceIdentifiers.ManagementServiceNamespace)]
   [Description("Data required when forcing an export.")]
   public class ForceExportRequest
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="ForceExportRequest"/> class.
      /// </summary>
      public ForceExportRequest()
      {
         // Configuration and RecoveryPointIds start non-null when this object is built in code.
         // RecoveryPointIds can only be filled, not replaced.
         this.Configuration = new AgentExportConfiguration();
         this.RecoveryPointIds = new RecoveryPointIdsCollection();
         // KeepUpdated is the virtual standby flag. The default false means a one-time export.
         this.KeepUpdated = false;
      }

      /// <summary>
      /// Gets or sets the export configuration required to perform the export.
      /// </summary>
      [DataMember(Name = "config")]
      [Description("Gets or sets the export configuration required to perform the export.")]
      public AgentExportConfiguration Configuration
      {
         get;
         set;
      }

      /// <summary>
      /// Gets or sets the recovery points to use for the VM export.
      /// </summary>
      [DataMember(Name = "recoveryPoints")]
      [Description("Gets or sets the recovery points to use for the VM export.")]
      public RecoveryPointIdsCollection RecoveryPointIds
      {
         get;
         private set;
      }

      /// <summary>
      /// Gets or sets the virtual standby flag.
      /// </summary>
      [DataMember(Name = "keepUpdated")]
      [Description("Gets or sets the virtual standby flag.")]
      public bool KeepUpdated
      {
         get;
         set;
      }
   }
}
