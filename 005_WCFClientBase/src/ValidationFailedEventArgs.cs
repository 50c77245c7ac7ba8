/*
 * Event data holding a user name and password as plain strings.
 */
using System;

namespace WCFClientBase
{
    public class ValidationFailedEventArgs : EventArgs
    {
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
