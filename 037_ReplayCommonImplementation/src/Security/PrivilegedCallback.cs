/*
 * Declares a callback that takes one caller-supplied state object and returns nothing.
 */
namespace Replay.Common.Implementation.Security
{
    public delegate void PrivilegedCallback(object state);
}
