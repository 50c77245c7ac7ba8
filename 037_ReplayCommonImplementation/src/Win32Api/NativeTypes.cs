/*
 * Declares the callback signature for WIM messages: a message id, two parameters and user data,
 * returning an unsigned result.
 */
using System;
using Replay.Common.Contracts.Win32Api.NativeTypes;

namespace Replay.Common.Implementation.Win32Api
{
    internal delegate ulong WimMessageCallback(
        WimCallbackMessage dwMessageId, 
        ulong wParam, 
        ulong lParam, 
        IntPtr pvUserData);
}
