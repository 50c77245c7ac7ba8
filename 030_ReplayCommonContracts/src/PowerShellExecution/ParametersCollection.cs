namespace Replay.Common.Contracts.PowerShellExecution
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Runtime.Serialization;

    /// <summary>
    /// A collection of PowerShell parameters which can be converted to a dictionary of strongly typed parameters.
    /// </summary>
    [CollectionDataContract(Name = "parametersCollection", ItemName = "powerShellParameter", Namespace = ContractNamespace.V_2010_05)]
    public class ParametersCollection : Collection<PowerShellParameter>
    {
        /// <summary>
        /// Converts the collection to a dictionary of parameters.
        /// </summary>
        /// <returns>Dictionary of parameter names to its values.</returns>
        public Dictionary<string, object> ToDictionary()
        {
            // Parameter names become keys. A duplicate Name throws ArgumentException, and a null
            // Name throws ArgumentNullException. Values are boxed as object without conversion.
            return this.Items.ToDictionary(powerShellParameter => powerShellParameter.Name, powerShellParameter => (object)powerShellParameter.ParameterValue);
        }
    }
}
