/*
 * Callback receiving an owner, a member name and type, and an XML-serialized value.
 */
using System;

namespace Replay.Common.Contracts.Diagnostics
{
    public delegate void LazyTypeLoadCallback(object owner, string memberName, Type memberType, string xmlSerializedValue);
}
