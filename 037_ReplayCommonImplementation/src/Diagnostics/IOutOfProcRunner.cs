/*
 * Runs a type's named method in a separate process and returns its Process.
 */
using System;
using System.Diagnostics;

namespace Replay.Common.Implementation.Diagnostics
{
    public interface IOutOfProcRunner
    {
        Process CallMethodOutOfProcess(Type type, string methodName, string[] arguments);
    }
}
