/*
 * Declares how a status reporter is created for a native service handle.
 */
using System;
namespace Replay.Common.Implementation.Services
{
    public interface IServiceStatusReporterFactory
    {
        IServiceStatusReporter Create(IntPtr serviceHandle);
    }
}
