namespace Replay.Core.Contracts.Events
{
   using System;

   /// <summary>
   ///   Overlapped data has been detected event's arguments container.
   /// </summary>
   public class OverlappedRecordsHaveBeenFoundEventArgs : EventArgs
   {
      /// <summary>
      ///   Initializes a new instance of the <see cref = "OverlappedRecordsHaveBeenFoundEventArgs" /> class.
      /// </summary>
      public OverlappedRecordsHaveBeenFoundEventArgs()
      {
         // Guid.Empty marks an unset repository. RepositoryName stays null in both constructors
         // until it is assigned.
         RepositoryId = Guid.Empty;
      }

      /// <summary>
      ///   Initializes a new instance of the <see cref = "OverlappedRecordsHaveBeenFoundEventArgs" /> class.
      /// </summary>
      /// <param name = "repositoryId">Id of the repository which has overlapped data.</param>
      public OverlappedRecordsHaveBeenFoundEventArgs(Guid repositoryId)
      {
         // The id is stored unchecked, so Guid.Empty is accepted here too.
         RepositoryId = repositoryId;
      }

      /// <summary>
      ///   Updates or gets the ID of the repository which contains overlapped data.
      /// </summary>
      public Guid RepositoryId { get; set; }

      /// <summary>
      /// Updates or gets the display name of the repository which contains overlapped data.
      /// </summary>
      public string RepositoryName { get; set; }
   }
}
