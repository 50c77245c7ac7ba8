/*
 * Holds the default culture identifier shared across localization code.
 */
namespace Replay.Localization.Base.Contracts
{
    public static class LocalizationConstants
    {
        public const int DefaultLcid = 1033; // en-US
    }
}
