/*
 * State codes stored as ushort values, which must equal the numbers the WMI property reports.
 * Codes 0 to 10 run in sequence, then a separate block starts at 32768, e.g. Paused is 32768 and
 * Suspended is 32769.
 */
namespace Replay.Common.Contracts.HyperV.Protection.V2012
{
    using System;

    /// <summary>
    /// msvm_SummaryInformation.EnabledState
    /// </summary>
    [Flags]
    public enum EnabledStates : ushort
    {
        None =                  0,
        Other = 			    1,
	    Enabled = 			    2,
	    Disabled =			    3,
	    ShuttingDown =		    4,
	    NotApplicable = 	    5,
	    EnabledButOffline = 	6,
	    InTest = 			    7,
        Deferred =              8,
        Quiescent =             9,
        Starting =              10,
	    /// <summary>
	    /// Codes 32770, 32772 and 32775 have no member in this block, so such readings cast to an
	    /// unnamed value.
	    /// </summary>
	    Paused =			    32768,
        Suspended =		        32769,
        Snapshot =              32771,
	    Saving =			    32773,
	    Stopping =		        32774,
        Pausing =               32776,
        Resuming =              32777
    }
}
