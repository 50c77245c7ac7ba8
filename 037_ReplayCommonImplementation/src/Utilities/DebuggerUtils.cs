/*
 * Stops in an attached debugger; with none attached the call returns with no effect.
 */
using System.Diagnostics;

namespace Replay.Common.Implementation.Utilities
{
    public static class DebuggerUtils
    {
        public static void Break()
        {
            if (Debugger.IsAttached)
            {
                Debugger.Break();
            }
        }
    }
}
