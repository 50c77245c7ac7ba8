/*
 * Pushes messages onto NLog's nested diagnostics context, and disposing the returned object pops
 * them again. Formatting uses the invariant culture, so PushNameValuePair("id", 42) pushes
 * "id=42".
 */
using System;
using System.Globalization;

namespace Replay.Logging
{
  // ReSharper disable once InconsistentNaming
  public static class NDC
  {
    public static IDisposable Push(string message)
    {
      return NLog.NestedDiagnosticsContext.Push(message);
    }

    public static IDisposable Push(string message, params object[] args)
    {
      return NLog.NestedDiagnosticsContext.Push(string.Format(CultureInfo.InvariantCulture, message, args));
    }

    public static IDisposable PushNameValuePair(string name, object value)
    {
      return Push("{0}={1}", name, value);
    }
  }
}
