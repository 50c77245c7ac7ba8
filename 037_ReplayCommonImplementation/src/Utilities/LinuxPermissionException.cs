/*
 * Exception for a missing permission to create a file-system entry; any message passed in follows
 * a fixed prefix.
 */
using System;

namespace Replay.Common.Implementation.Utilities
{
    public class LinuxPermissionException : Exception
    {
        public LinuxPermissionException() : base(@"Error: No Permissions to create fs entry.")
        {

        }

        public LinuxPermissionException(string msg) : base($@"Error: No Permissions to create fs entry. Message {msg}")
        {

        }
    }
}
