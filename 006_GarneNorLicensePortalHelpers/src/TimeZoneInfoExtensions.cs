/*
 * Turns a TimeZoneInfo into a display string by matching its Id against a fixed list of Windows
 * time zone IDs and returning the string held by the matching TimeZones property. Only the Id is
 * examined; offsets and daylight rules play no part. An Id missing from the list falls back to the
 * zone's own DisplayName, so the method always returns some string for a non-null zone. The class
 * holds no state, and its one method needs nothing called before it.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using GarneNor.LicensePortal.Helpers.TimeZoneResources;

namespace GarneNor.LicensePortal.Helpers
{
    /// <summary>
    /// CA1505 is suppressed here as well as on the method, because the maintainability index is
    /// measured for the type as well as its members, and this type's one member is a long switch.
    /// </summary>
    [SuppressMessage(
        "Microsoft.Maintainability",
        "CA1505:AvoidUnmaintainableCode",
        Justification = "It's OK here")]
    public static class TimeZoneInfoExtensions
    {
        /// <summary>
        /// CA1502 is raised by the cyclomatic complexity of a switch with a branch per supported
        /// ID, and CA1505 by the low maintainability index such a method scores.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Maintainability",
            "CA1505:AvoidUnmaintainableCode",
            Justification = "It's OK here")]
        [SuppressMessage(
            "Microsoft.Maintainability",
            "CA1502:AvoidExcessiveComplexity",
            Justification = "It's OK here")]
        public static string ToLocalizedString(this TimeZoneInfo timeZone)
        {
            // Matching is an exact, case-sensitive string comparison on the Id, so an Id differing
            // only in case or spacing falls through to the default. A null timeZone throws
            // NullReferenceException on this read, since an extension method does not check its
            // target.
            switch (timeZone.Id)
            {
                // Cases run roughly from the most westerly offset to the most easterly, following
                // the Windows zone IDs; placing a new ID beside zones of similar offset keeps the
                // list easy to scan.
                case "Dateline Standard Time":
                    return TimeZones.DatelineStandardTime;
                // The numeric IDs keep their sign but the property names drop it: UTC-11 maps to
                // UTC11 and, further down, UTC+12 maps to UTC12. The property name alone therefore
                // does not tell the direction of the offset.
                case "UTC-11":
                    return TimeZones.UTC11;
                case "Hawaiian Standard Time":
                    return TimeZones.HawaiianStandardTime;
                case "Alaskan Standard Time":
                    return TimeZones.AlaskanStandardTime;
                // Pacific Standard Time (Mexico) is its own ID; because matching is exact it never
                // reaches the plain Pacific Standard Time case, and each has its own property.
                case "Pacific Standard Time (Mexico)":
                    return TimeZones.PacificStandardTimeMexico;
                case "Pacific Standard Time":
                    return TimeZones.PacificStandardTime;
                case "US Mountain Standard Time":
                    return TimeZones.USMountainStandardTime;
                case "Mountain Standard Time":
                    return TimeZones.MountainStandardTime;
                // The two Mexico-qualified Mountain and Central IDs are likewise distinct from
                // their unqualified counterparts, and each needs its own case.
                case "Mountain Standard Time (Mexico)":
                    return TimeZones.MountainStandardTimeMexico;
                case "Central Standard Time (Mexico)":
                    return TimeZones.CentralStandardTimeMexico;
                case "Canada Central Standard Time":
                    return TimeZones.CanadaCentralStandardTime;
                case "Central America Standard Time":
                    return TimeZones.CentralAmericaStandardTime;
                case "Central Standard Time":
                    return TimeZones.CentralStandardTime;
                case "SA Pacific Standard Time":
                    return TimeZones.SAPacificStandardTime;
                case "Eastern Standard Time":
                    return TimeZones.EasternStandardTime;
                // Eastern Standard Time and US Eastern Standard Time are separate IDs with
                // separate properties; a zone with either Id gets only its own string.
                case "US Eastern Standard Time":
                    return TimeZones.USEasternStandardTime;
                case "Venezuela Standard Time":
                    return TimeZones.VenezuelaStandardTime;
                case "Paraguay Standard Time":
                    return TimeZones.ParaguayStandardTime;
                case "Atlantic Standard Time":
                    return TimeZones.AtlanticStandardTime;
                case "SA Western Standard Time":
                    return TimeZones.SAWesternStandardTime;
                case "Central Brazilian Standard Time":
                    return TimeZones.CentralBrazilianStandardTime;
                case "Pacific SA Standard Time":
                    return TimeZones.PacificSAStandardTime;
                case "Newfoundland Standard Time":
                    return TimeZones.NewfoundlandStandardTime;
                case "E. South America Standard Time":
                    return TimeZones.ESouthAmericaStandardTime;
                case "Argentina Standard Time":
                    return TimeZones.ArgentinaStandardTime;
                case "Greenland Standard Time":
                    return TimeZones.GreenlandStandardTime;
                case "SA Eastern Standard Time":
                    return TimeZones.SAEasternStandardTime;
                case "Montevideo Standard Time":
                    return TimeZones.MontevideoStandardTime;
                case "Bahia Standard Time":
                    return TimeZones.BahiaStandardTime;
                // UTC-02 follows the same sign-dropping naming as UTC11 and maps to UTC02.
                case "UTC-02":
                    return TimeZones.UTC02;
                case "Mid-Atlantic Standard Time":
                    return TimeZones.MidAtlanticStandardTime;
                case "Azores Standard Time":
                    return TimeZones.AzoresStandardTime;
                case "Cape Verde Standard Time":
                    return TimeZones.CapeVerdeStandardTime;
                // UTC, GMT Standard Time and Greenwich Standard Time are three distinct IDs, each
                // mapped to its own property even where their offsets coincide.
                case "UTC":
                    return TimeZones.UTC;
                case "GMT Standard Time":
                    return TimeZones.GMTStandardTime;
                case "Morocco Standard Time":
                    return TimeZones.MoroccoStandardTime;
                case "Greenwich Standard Time":
                    return TimeZones.GreenwichStandardTime;
                case "W. Europe Standard Time":
                    return TimeZones.WEuropeStandardTime;
                // Central Europe Standard Time and the Central European Standard Time case below
                // differ only by two letters but are separate IDs. Removing one as a seeming
                // duplicate would send that zone to the DisplayName fallback.
                case "Central Europe Standard Time":
                    return TimeZones.CentralEuropeStandardTime;
                case "Romance Standard Time":
                    return TimeZones.RomanceStandardTime;
                case "Central European Standard Time":
                    return TimeZones.CentralEuropeanStandardTime;
                case "Namibia Standard Time":
                    return TimeZones.NamibiaStandardTime;
                case "W. Central Africa Standard Time":
                    return TimeZones.WCentralAfricaStandardTime;
                case "GTB Standard Time":
                    return TimeZones.GTBStandardTime;
                case "Middle East Standard Time":
                    return TimeZones.MiddleEastStandardTime;
                case "FLE Standard Time":
                    return TimeZones.FLEStandardTime;
                case "E. Europe Standard Time":
                    return TimeZones.EEuropeStandardTime;
                case "Syria Standard Time":
                    return TimeZones.SyriaStandardTime;
                case "Israel Standard Time":
                    return TimeZones.IsraelStandardTime;
                case "Egypt Standard Time":
                    return TimeZones.EgyptStandardTime;
                case "Turkey Standard Time":
                    return TimeZones.TurkeyStandardTime;
                case "Libya Standard Time":
                    return TimeZones.LibyaStandardTime;
                case "South Africa Standard Time":
                    return TimeZones.SouthAfricaStandardTime;
                case "Jordan Standard Time":
                    return TimeZones.JordanStandardTime;
                // Arabic, Arab and Arabian Standard Time are three different IDs matched
                // separately; like the Central Europe pair, they must stay as three cases.
                case "Arabic Standard Time":
                    return TimeZones.ArabicStandardTime;
                case "Kaliningrad Standard Time":
                    return TimeZones.KaliningradStandardTime;
                case "Arab Standard Time":
                    return TimeZones.ArabStandardTime;
                case "E. Africa Standard Time":
                    return TimeZones.EAfricaStandardTime;
                case "Iran Standard Time":
                    return TimeZones.IranStandardTime;
                case "Arabian Standard Time":
                    return TimeZones.ArabianStandardTime;
                case "Azerbaijan Standard Time":
                    return TimeZones.AzerbaijanStandardTime;
                case "Russian Standard Time":
                    return TimeZones.RussianStandardTime;
                case "Caucasus Standard Time":
                    return TimeZones.CaucasusStandardTime;
                case "Mauritius Standard Time":
                    return TimeZones.MauritiusStandardTime;
                case "Georgian Standard Time":
                    return TimeZones.GeorgianStandardTime;
                case "Afghanistan Standard Time":
                    return TimeZones.AfghanistanStandardTime;
                case "West Asia Standard Time":
                    return TimeZones.WestAsiaStandardTime;
                case "Pakistan Standard Time":
                    return TimeZones.PakistanStandardTime;
                case "India Standard Time":
                    return TimeZones.IndiaStandardTime;
                case "Sri Lanka Standard Time":
                    return TimeZones.SriLankaStandardTime;
                case "Nepal Standard Time":
                    return TimeZones.NepalStandardTime;
                case "Central Asia Standard Time":
                    return TimeZones.CentralAsiaStandardTime;
                case "Bangladesh Standard Time":
                    return TimeZones.BangladeshStandardTime;
                case "Ekaterinburg Standard Time":
                    return TimeZones.EkaterinburgStandardTime;
                case "Myanmar Standard Time":
                    return TimeZones.MyanmarStandardTime;
                case "SE Asia Standard Time":
                    return TimeZones.SEAsiaStandardTime;
                case "N. Central Asia Standard Time":
                    return TimeZones.NCentralAsiaStandardTime;
                case "China Standard Time":
                    return TimeZones.ChinaStandardTime;
                case "North Asia Standard Time":
                    return TimeZones.NorthAsiaStandardTime;
                case "Singapore Standard Time":
                    return TimeZones.SingaporeStandardTime;
                case "W. Australia Standard Time":
                    return TimeZones.WAustraliaStandardTime;
                case "Taipei Standard Time":
                    return TimeZones.TaipeiStandardTime;
                case "Ulaanbaatar Standard Time":
                    return TimeZones.UlaanbaatarStandardTime;
                case "North Asia East Standard Time":
                    return TimeZones.NorthAsiaEastStandardTime;
                case "Tokyo Standard Time":
                    return TimeZones.TokyoStandardTime;
                case "Korea Standard Time":
                    return TimeZones.KoreaStandardTime;
                case "Cen. Australia Standard Time":
                    return TimeZones.CenAustraliaStandardTime;
                case "AUS Central Standard Time":
                    return TimeZones.AUSCentralStandardTime;
                case "E. Australia Standard Time":
                    return TimeZones.EAustraliaStandardTime;
                case "West Pacific Standard Time":
                    return TimeZones.WestPacificStandardTime;
                case "AUS Eastern Standard Time":
                    return TimeZones.AUSEasternStandardTime;
                case "Tasmania Standard Time":
                    return TimeZones.TasmaniaStandardTime;
                case "Yakutsk Standard Time":
                    return TimeZones.YakutskStandardTime;
                case "Vladivostok Standard Time":
                    return TimeZones.VladivostokStandardTime;
                case "Central Pacific Standard Time":
                    return TimeZones.CentralPacificStandardTime;
                case "New Zealand Standard Time":
                    return TimeZones.NewZealandStandardTime;
                case "UTC+12":
                    return TimeZones.UTC12;
                case "Magadan Standard Time":
                    return TimeZones.MagadanStandardTime;
                case "Kamchatka Standard Time":
                    return TimeZones.KamchatkaStandardTime;
                case "Fiji Standard Time":
                    return TimeZones.FijiStandardTime;
                case "Tonga Standard Time":
                    return TimeZones.TongaStandardTime;
                case "Samoa Standard Time":
                    return TimeZones.SamoaStandardTime;
                // Line Islands Standard Time is the last named ID; an ID not matched by any case
                // above lands in the default branch.
                case "Line Islands Standard Time":
                    return TimeZones.LineIslandsStandardTime;
                default:
                    // Any other Id, such as a zone from TimeZoneInfo.CreateCustomTimeZone, returns
                    // the zone's DisplayName unchanged, whose text comes from the system or the
                    // zone's creator rather than from TimeZones.
                    return timeZone.DisplayName;
            }
        }
    }
}
