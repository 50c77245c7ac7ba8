/*
 * Reads and changes the font of the process's console through native console calls on the standard
 * output handle. Calls that must succeed go through ExecuteNativeCall, which turns a false result
 * into a Win32Exception built from the thread's last error. The Try variants return the raw result
 * instead of throwing. Before the exception is built, the error code is packed into an HRESULT:
 * codes with all of the top three bits set get facility 0x000f, and other positive codes get the
 * Win32 facility 7.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Replay.Logging.ConsoleManager
{
  /// <summary>
  /// Fields are laid out in order with no padding, and the face name is stored inline as 32 Unicode
  /// characters, so an instance can be passed straight to GetCurrentConsoleFontEx and
  /// SetCurrentConsoleFontEx.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
  public class ConsoleFontInfo
  {
    public int Size;

    public ConsoleFont Font;

    public int FontFamily;

    public int FontWeight;

    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
    public string FaceName;

    public ConsoleFontInfo()
    {
      // Those calls read the structure's byte size from its first field, so each instance starts
      // out holding its own marshaled size.
      Size = Marshal.SizeOf(typeof(ConsoleFontInfo));
    }
  }

  public static class ConsoleHelper
  {
    private static uint application_error_mask = 0x20000000;

    private static uint error_severity_error = 0xC0000000;

    private static uint facility_setupapi = 0x000f;

    private static uint facility_win32 = 0x0007;


    /// <summary>
    /// This property gets the number of console fonts available for the current console.
    /// </summary>
    public static uint ConsoleFontsCount
    {
      get
      {
        return NativeMethods.GetNumberOfConsoleFonts();
      }
    }

    public static ConsoleFont[] GetConsoleFonts()
    {
      // The array is sized from the current font count; when that count is zero, the native fill
      // call is skipped and an empty array is returned.
      var consoleFonts = new ConsoleFont[NativeMethods.GetNumberOfConsoleFonts()];

      if (consoleFonts.Length > 0)
      {
        NativeMethods.GetConsoleFontInfo(NativeMethods.GetStdHandle(StdHandle.OutputHandle), false, (uint)consoleFonts.Length, consoleFonts);
      }

      return consoleFonts;
    }

    /// <summary>
    /// This method sets the current console font to the selected one.
    /// </summary>
    public static void SetConsoleFont(uint index)
    {
      ExecuteNativeCall(() => NativeMethods.SetConsoleFont(NativeMethods.GetStdHandle(StdHandle.OutputHandle), index));
    }

    /// <summary>
    /// This method returns a ConsoleFontInfo object containing info about the console 
    /// font which is presently selected for the current console.
    /// </summary>
    public static ConsoleFontInfo GetCurrentConsoleFont()
    {
      var consoleFontInfo = new ConsoleFontInfo();
      ExecuteNativeCall(() => NativeMethods.GetCurrentConsoleFontEx(NativeMethods.GetStdHandle(StdHandle.OutputHandle), false, consoleFontInfo));

      return consoleFontInfo;
    }

    /// <summary>
    /// Never throws on failure: a false native result and a missing entry point both return false
    /// with a null out value.
    /// </summary>
    public static bool TryGetCurrentConsoleFont(out ConsoleFontInfo consoleFontInfo)
    {
      try
      {
        consoleFontInfo = new ConsoleFontInfo();
        bool result = NativeMethods.GetCurrentConsoleFontEx(NativeMethods.GetStdHandle(StdHandle.OutputHandle), false, consoleFontInfo);
        if (!result) consoleFontInfo = null;
        return result;
      }
      catch (EntryPointNotFoundException)
      {
        // GetCurrentConsoleFontEx may not be available on down-level versions of Windows
        consoleFontInfo = null;
        return false;
      }
    }

    public static void SetConsoleFont(ConsoleFontInfo consoleFontInfo)
    {
      ExecuteNativeCall(() => NativeMethods.SetCurrentConsoleFontEx(NativeMethods.GetStdHandle(StdHandle.OutputHandle), false, consoleFontInfo));
    }

    /// <summary>
    /// Returns the native result directly; when it is false, no error code is read and nothing is
    /// thrown.
    /// </summary>
    public static bool TrySetConsoleFont(ConsoleFontInfo consoleFontInfo)
    {
      return NativeMethods.SetCurrentConsoleFontEx(NativeMethods.GetStdHandle(StdHandle.OutputHandle), false, consoleFontInfo);
    }

    private static void ExecuteNativeCall(Func<bool> action)
    {
      if (!action.Invoke())
      {
        ThrowLastError();
      }
    }

    private static void ThrowLastError()
    {
      // Runs straight after the failing call in ExecuteNativeCall, so the last error still belongs
      // to that call.
      throw new Win32Exception((int)HRESULT_FROM_SETUPAPI(Marshal.GetLastWin32Error()));
    }
    // Win32 facility values 
    private static uint HRESULT_FROM_WIN32(int x)
    {
      // A positive code keeps its low 16 bits under facility 7 with the failure bit set, so 5
      // becomes 0x80070005; zero and negative values pass through unchanged.
      if (x > 0)
      {
        return (uint)(x & 0xffff) | (facility_win32 << 16) | 0x80000000;
      }

      return (uint)x;
    }

    private static uint HRESULT_FROM_SETUPAPI(int x)
    {
      // Only codes with all of the top three bits set take the second path, so 0xE0000201 becomes
      // 0x800F0201; any other code goes through the Win32 mapping.
      if ((x & (application_error_mask | error_severity_error)) != (application_error_mask | error_severity_error))
      {
        return HRESULT_FROM_WIN32(x);
      }

      return (uint)(x & 0xffff) | (facility_setupapi << 16) | 0x80000000;
    }
  }
}
