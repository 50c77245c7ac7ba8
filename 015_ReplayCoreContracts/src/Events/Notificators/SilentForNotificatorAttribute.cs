namespace Replay.Core.Contracts.Events.Notificators
{
   using System;

   /// <summary>
   /// An attribute to be placed on the event class declaration.
   /// </summary>
   [AttributeUsage(AttributeTargets.Class,
      AllowMultiple = true)]
   public sealed class SilentForNotificatorAttribute : Attribute
   {
      /// <summary>
      /// The attribute can be applied more than once, with one usage per notifier type to silence.
      /// </summary>
      public SilentForNotificatorAttribute(Type notifierType)
      {
         NotifierType = notifierType;
      }

      public Type NotifierType { get; private set;}
   }
}
