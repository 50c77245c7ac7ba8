/*
 * Sets the console foreground color on construction; Dispose resets both console colors to their
 * defaults, not to the earlier color.
 */
using System;

namespace Replay.Common.Implementation.Utilities.StatusWriter
{
    public sealed class ConsoleColorChanger : IDisposable
    {
        public ConsoleColorChanger(ConsoleColor color)
        {
            Console.ForegroundColor = color;
        }

        public void Dispose()
        {
            Console.ResetColor();
        }
    }
}
