namespace Replay.Core.Contracts.Exchange
{
    using System;

    /// <summary>
    /// Supported versions of Exchange.
    /// </summary>
    [Flags]
    public enum ExchangeServerVersions
    {
        /// <summary>
        /// No exchange versions.
        /// </summary>
        None = 0,

        /// <summary>
        /// Microsoft Exchange Server 2003
        /// </summary>
        Exchange2003 = 0x1,
        /// <summary>
        /// Microsoft Exchange Server 2007
        /// </summary>
        Exchange2007 = 0x2,
        /// <summary>
        /// Microsoft Exchange Server 2010
        /// </summary>
        Exchange2010 = 0x4,
        /// <summary>
        /// Microsoft Exchange Server 2013
        /// </summary>
        Exchange2013 = 0x8,
        /// <summary>
        /// Microsoft Exchange Server 2016
        /// </summary>
        Exchange2016 = 0x10,
        /// <summary>
        /// Microsoft Exchange Server 2019
        /// </summary>
        Exchange2019 = 0x20
    }
}
