/*
 * Contract for a culture service that exposes the current and available cultures with their
 * display names, switches culture by LCID, and raises change events.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Replay.Localization.Base.Contracts
{
    public interface ILocalizationService
    {
        event EventHandler<LocalizationEventArgs> CurrentCultureChanged;

        event EventHandler<EventArgs> CulturesAdded;

        CultureInfo CurrentCulture { get; }

        IEnumerable<CultureInfo> AvailableCultures { get; }

        IEnumerable<KeyValuePair<CultureInfo, string>> AvailableCulturesWithNames { get; }

        void SetCurrentCulture(int lcid);

        CultureInfo GetNearestAvailableCulture(int lcid);
    }
}
