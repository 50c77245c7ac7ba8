namespace Replay.Core.Contracts.Events.EventDefinitions
{
    /// <summary>
    /// XML namespace of the event details contracts.
    /// </summary>
    public static class EventConsts
    {
        public const string NameSpace = "http://ralridor.com/management/api/2010/05";
    }
}
