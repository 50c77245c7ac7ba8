namespace Replay.Core.Contracts.Export
{
   using System;
   using System.ComponentModel;
   using System.Runtime.Serialization;

   /// <summary>
   /// Data required for configuring the export queue.
   /// </summary>
   [Serializable]
   [DataContract(Name = "config", Namespace = PluginServiceIdentifiers.ManagementServiceNamespace)]
   [Description("Data required for configuring the export queue.")]
   public class ExportQueueServiceConfiguration
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="ExportQueueServiceConfiguration"/> class.
      /// </summary>
      public ExportQueueServiceConfiguration()
      {
         // These defaults are 5 concurrent exports and a 1-minute dispose timeout. They apply only
         // when the object is built in code. A deserialized payload missing a member leaves that
         // member at 0.
         this.MaxConcurrentExports = 5;
         this.DisposeTimeoutInMinutes = 1;
      }

      /// <summary>
      /// Gets or sets the maximum number of concurrent VM exports.
      /// </summary>
      [DataMember(Name = "maxConcurrentExports")]
      public uint MaxConcurrentExports
      {
         get;
         set;
      }

      /// <summary>
      /// Gets or sets the dispose timeout in minutes.
      /// </summary>
      [DataMember(Name = "disposeTimeoutInMinutes")]
      public uint DisposeTimeoutInMinutes
      {
         get;
         set;
      }
   }
}
