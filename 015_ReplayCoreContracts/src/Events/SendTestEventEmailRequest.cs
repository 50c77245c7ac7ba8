namespace Replay.Core.Contracts.Events
{
   using Configuration.AlertsNotificators.Email;
   using System.Runtime.Serialization;

   /// <summary>
   /// Email send request.
   /// </summary>
   [DataContract(Name = "sendTestEventNotificationRequest")]
   public class SendTestEventEmailRequest
   {
      /// <summary>
      /// Represents the email settings
      /// </summary>
      [DataMember(Name = "emailsSettings")]
      public EmailSettings EmailSettings { get; set; }

      /// <summary>
      /// Represents the email address to send the test event to.
      /// </summary>
      [DataMember(Name = "emailAddress")]
      public EmailAddress Address { get; set; }
   }
}
