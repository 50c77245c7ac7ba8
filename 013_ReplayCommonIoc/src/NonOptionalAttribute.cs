using System;
using Castle.Core;
using Castle.MicroKernel;
using Castle.MicroKernel.ModelBuilder;

namespace Replay.Common.Ioc
{
    /// <summary>
    /// Apply this attribute to any mandatory property to ensure that the
    /// <see cref="NonOptionalInspector"/> configures the property as non-optional.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class NonOptionalAttribute : Attribute
    {
    }

    /// <summary>
    /// Picks up properties which are marked <tt>[NonOptional]</tt> and
    /// explicitly sets them to be non-optional.
    /// </summary>
    public class NonOptionalInspector : IContributeComponentModelConstruction
    {
        public void ProcessModel(IKernel kernel, ComponentModel model)
        {
            foreach (PropertySet prop in model.Properties)
            {
                // Only attributes declared on the property itself count, because inheritance is
                // not checked.
                if (prop.Property.IsDefined(typeof(NonOptionalAttribute), false))
                {
                    // Makes resolution fail when the property cannot be satisfied, instead of
                    // leaving it null.
                    prop.Dependency.IsOptional = false;
                }
            }
        }
    }
}
