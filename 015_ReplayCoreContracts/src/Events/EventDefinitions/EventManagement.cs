namespace Replay.Core.Contracts.Events.EventDefinitions
{
    /// <summary>
    /// XML namespace of the licensing and log truncation event contracts.
    /// </summary>
    public static class EventManagement
    {
        public const string TargetNamespace = "http://ralridor.com/management/api/2010/05";
    }
}
