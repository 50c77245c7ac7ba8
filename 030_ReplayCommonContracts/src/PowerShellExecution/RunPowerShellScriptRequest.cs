namespace Replay.Common.Contracts.PowerShellExecution
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// A request for running production PowerShell scripts.
    /// </summary>
    [DataContract(Name = "runPowerShellScriptRequest", Namespace = ContractNamespace.V_2010_05)]
    public class RunPowerShellScriptRequest
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RunPowerShellScriptRequest"/> class.
        /// </summary>
        public RunPowerShellScriptRequest()
        {
            // A non-null collection is needed to avoid null check in AddParameters() method.
            this.ScriptParameters = new ParametersCollection();
        }

        /// <summary>
        /// Gets or sets name of the script to execute.
        /// </summary>
        [DataMember(Name = "scriptName")]
        public ScriptName ScriptName { get; set; }

        /// <summary>
        /// Gets the script parameters collection.
        /// </summary>
        [DataMember(Name = "scriptParameters")]
        public ParametersCollection ScriptParameters { get; private set; }

        /// <summary>
        /// Adds the parameters.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public void AddParameters(Dictionary<string, object> parameters)
        {
            // A null dictionary adds nothing instead of throwing.
            if (parameters == null)
            {
                return;
            }

            foreach (var keyValuePair in parameters)
            {
                // Entries whose value is null or not a PowerShellParameterValueBase are skipped
                // silently, because ParameterValue accepts only that type.
                var valueBase = keyValuePair.Value as PowerShellParameterValueBase;

                if (valueBase == null)
                {
                    continue;
                }

                // Entries are appended without checking existing names. Passing the same key in
                // two calls leaves duplicates, and ParametersCollection.ToDictionary then throws.
                this.ScriptParameters.Add(
                    new PowerShellParameter
                    {
                        Name = keyValuePair.Key,
                        ParameterValue = valueBase,
                    });
            }
        }
    }
}
