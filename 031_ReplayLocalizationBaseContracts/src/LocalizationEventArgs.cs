/*
 * Event data that names a culture by its numeric identifier and its name.
 */
using System;

namespace Replay.Localization.Base.Contracts
{
    public class LocalizationEventArgs : EventArgs
    {
        public LocalizationEventArgs(int id, string name)
        {
            this.CultureId = id;
            this.CultureName = name;
        }

        public int CultureId { get; set; }

        public string CultureName { get; set; }
    }
}
