/*
 * Data-less marker for a property, allowed once and declared as inheritable by derived members.
 */
using System;

namespace Replay.ServiceHost.Contracts.Configuration
{
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
	public sealed class EncryptedConfigurationItemAttribute : Attribute
	{
	}
}
