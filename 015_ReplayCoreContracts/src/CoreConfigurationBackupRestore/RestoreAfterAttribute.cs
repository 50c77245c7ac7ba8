/*
 * Marks a class with a service type it is restored after; AllowMultiple lets one class name
 * several.
 */
using System;

namespace Replay.Core.Contracts.CoreConfigurationBackupRestore
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RestoreAfterAttribute : Attribute
	{
		public RestoreAfterAttribute(Type service)
		{
			Service = service;
		}

		public Type Service { get; private set; }
	}
}
