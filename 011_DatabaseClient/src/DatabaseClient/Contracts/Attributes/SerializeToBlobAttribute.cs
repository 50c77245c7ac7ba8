/*
 * Empty marker for a property, field or class that carries no data, may be applied once and is not
 * inherited.
 */
using System;

namespace DatabaseClient.Contracts.Attributes
{
	[AttributeUsage((AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Class), Inherited = false, AllowMultiple = false)]
	public sealed class SerializeToBlobAttribute : Attribute
	{
	}
}
