namespace Replay.Core.Contracts.Export
{
   using System;
   using System.Runtime.Serialization;

   using Replay.Common.Contracts;
   using Replay.Common.Contracts.Storage;
   using Replay.Core.Contracts.Resources;
   using Replay.Localization.Base.Contracts;

   /// <summary>
   /// An exception to signal that a volume export failed by cascade.
   /// </summary>
   [Serializable]
   public sealed class CascadeVolumeFailureException : ReplayException
   {
      /// <summary>
      /// Creates instance of the <see cref="CascadeVolumeFailureException"/>.
      /// </summary>
      public CascadeVolumeFailureException(IVolumeMetadata volumeMetadata)
         : base(BuildErrorMessage(volumeMetadata))
      {
      }

      /// <summary>
      /// Creates instance of the <see cref="CascadeVolumeFailureException"/>. This ctor is for serialiation only.
      /// </summary>
      [Obsolete("This ctor is for serialiation only", true)]
      protected CascadeVolumeFailureException(SerializationInfo info, StreamingContext context) : base(info, context)
      {
      }

      /// <summary>
      /// The message is built before the base constructor runs, so this helper has to be static. A
      /// null volumeMetadata throws here, before the exception object exists.
      /// </summary>
      private static string BuildErrorMessage(IVolumeMetadata volumeMetadata)
      {
         // The display name is formatted with the localization culture, not the current thread
         // culture, so the text matches the other localized resources.
         return SafeFormatter.Format(CoreContractsLocalization.Culture,
            CoreContractsLocalization.VolumeExportFailedByCascade, volumeMetadata.DisplayName);
      }
   }
}
