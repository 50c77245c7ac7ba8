/*
 * Another data-less, non-repeatable, inheritable flag for properties, with the same usage settings
 * as the encrypted-item marker.
 */
using System;

namespace Replay.ServiceHost.Contracts.Configuration
{
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
	public sealed class RegistrySerializerIgnoreAttribute : Attribute
	{
	}
}
