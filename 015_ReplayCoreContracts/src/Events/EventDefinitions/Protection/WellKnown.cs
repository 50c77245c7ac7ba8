namespace Replay.Core.Contracts.Events.EventDefinitions.Protection
{
    /// <summary>
    /// XML namespace of the protection event contracts.
    /// </summary>
    public static class WellKnown
    {
        public const string Namespace = "http://ralridor.com/management/api/2010/05";
    }
}
