using Castle.MicroKernel.Facilities;

namespace Replay.Common.Ioc
{
    /// <summary>
    /// Enables support for mandatory properties (those declared using <tt>[NonOptional]</tt> attributes).
    /// </summary>
    /// <remarks>
    /// <para>
    /// It doesn't hurt for this to be included in the kernel even if you don't use <tt>[NonOptional]</tt>
    /// attributes in your code.  The inspector won't do anything in that situation.
    /// </para>
    /// <para>
    /// Example usage in Xml configuration:
    /// </para>
    /// <code>
    /// <![CDATA[
    /// <facilities>
    ///     <facility id="nonOptional" type="MyNameSpace.NonOptionalPropertiesFacility" />
    /// </facilities>
    /// ]]>
    /// </code>
    /// </remarks>
    public class NonOptionalPropertiesFacility : AbstractFacility
    {
        protected override void Init()
        {
            // Registers the inspector so it runs for each component model built after the facility
            // is added.
            Kernel.ComponentModelBuilder.AddContributor(new NonOptionalInspector());
        }
    }
}
