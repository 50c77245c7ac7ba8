/*
 * Runs a bash script behind the PowerShell-style interactor contract. It writes a temporary
 * wrapper that exports each parameter as a shell variable and then sources the real script. It
 * runs the wrapper through /bin/bash with a timeout, and turns a non-zero exit code, an
 * InvalidOperationException or a cancellation into PowerShellExecutionException.
 * GenTemporaryScriptWithEnvVars registers three conversion callbacks on a ParamParser, which picks
 * one per parameter. Once the process runner exists, the wrapper file is deleted in a finally
 * block.
 */
using Replay.Common.Contracts.PowerShellExecution;
using Replay.Common.Contracts.ShadowCopy;
using Replay.Common.Contracts.Utilities.ProcessRunner;
using Replay.Common.Contracts.Utilities.StatusWriter;
using Replay.Logging;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;

namespace Replay.Common.Implementation.ScriptExecution
{
    public class BashScriptInteractor : IPowerShellInteractor
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
        private readonly IProcessRunnerFactory _processRunnerFactory;
        private readonly IStatusWriterFactory _statusWriterFactory;
        /// <summary>
        /// This default is passed to the runner's Execute. It is replaced by the
        /// scriptExecutionTimeout app setting when that setting parses as an int.
        /// </summary>
        private readonly int _scriptExecutionTimeout = 300000;
        /// <summary>
        /// Types whose namespace contains this text are exported only if they declare their own
        /// public ToString.
        /// </summary>
        private const string _namespace = "Replay.";

        public BashScriptInteractor(IProcessRunnerFactory processRunnerFactory, IStatusWriterFactory statusWriterFactory)
        {
            _processRunnerFactory = processRunnerFactory;
            _statusWriterFactory = statusWriterFactory;

            int configuredTimeout;
            if (int.TryParse(ConfigurationManager.AppSettings["scriptExecutionTimeout"], out configuredTimeout))
            {
                _scriptExecutionTimeout = configuredTimeout;
            }
        }

        public Dictionary<string, object> RunSingleCmdletForExchange(string cmdlet, Dictionary<string, object> parameters, IEnumerable<string> propertiesToGet = null)
        {
            throw new NotImplementedException("Executing cmdLet for exchange is not supported on Linux");
        }

        /// <summary>
        /// Blocks until the script ends or the runner's timeout passes. Output and error text
        /// collected through the status writer are logged and included in any failure message.
        /// </summary>
        public void RunPowerShellScriptFromFile(string filePath, Dictionary<string, object> parameters, bool isRunInRemoteRunspace, CancellationToken cancellationToken)
        {
            StringBuilder output = new StringBuilder();
            StringBuilder errorOutput = new StringBuilder();

            IStatusWriter statusWriter = _statusWriterFactory.Create(output, errorOutput);
            string tempScriptPath = GenTemporaryScriptWithEnvVars(filePath, parameters);
            string finalResult = string.Empty;

            //ProcessRunner lock on process until it is finished.
            //On bash scripts we want to be able to make processes in background.
            //We are not interested in their output, but process with nohup redirects all its output in opened shell.
            //So we could not execute script in another process should redirect its output to file or null
            using (var processRunner = _processRunnerFactory.Create(new ProcessStartInfo("/bin/bash", tempScriptPath), statusWriter, false))
            {
                try
                {
                    // A token that is already cancelled stops the method here, before the script
                    // starts, and is reported through the OperationCanceledException handler
                    // below.
                    cancellationToken.ThrowIfCancellationRequested();
                    // Output is collected by the status writer into the two builders created
                    // above. Cancelling the token kills the script, which then fails on its exit
                    // code.
                    using (cancellationToken.Register(() => processRunner.Kill()))
                    {
                        processRunner.Execute(_scriptExecutionTimeout, false);
                    }

                    finalResult = FormatOutput(output, errorOutput, processRunner.ExitCode);

                    _logger.Debug("{0} executing Finished. \n {1}", filePath, finalResult);

                    // A zero exit code means success; any other code raises
                    // PowerShellExecutionException carrying the formatted output.
                    if (processRunner.ExitCode != 0)
                    {
                        throw new PowerShellExecutionException(string.Format("Script Execution failed: {0}", finalResult));
                    }
                }
                catch (InvalidOperationException ex)
                {
                    // Runner failures of type InvalidOperationException are logged with the exit
                    // code and both outputs, then rewrapped.
                    StringBuilder message = new StringBuilder();

                    message.AppendFormat("Got an exception while trying to execure script: {0}", filePath);
                    message.AppendFormat("ExitCode = {0}", processRunner.ExitCode);
                    message.AppendFormat("Error Message = {0}", ex.Message);
                    message.AppendFormat("Script Output: {0}; \n ErrorOutput: {1}", output.ToString(), errorOutput.ToString());

                    _logger.ErrorException(ex, message.ToString());

                    throw new PowerShellExecutionException(message.ToString(), ex);
                }
                catch (OperationCanceledException ex)
                {
                    _logger.ErrorException(ex, "Script {0} was canceled", filePath);
                    throw new PowerShellExecutionException($"Script {filePath} was canceled", ex);
                }
                finally
                {
                    try
                    {
                        // Runs after success, failure or cancellation. A delete failure is only
                        // logged, so it does not replace the script's own exception.
                        File.Delete(tempScriptPath);
                    }
                    catch (Exception ex)
                    {
                        _logger.WarnException(ex, "Unable to remove temporary script");
                    }
                }
            }
        }

        /// <summary>
        /// Example: exit code 1 with output "ok" gives "Script Finished with ExitCode: 1",
        /// "Output:", "ok", "Error Output:" and the error text, one per line.
        /// </summary>
        private string FormatOutput(StringBuilder output, StringBuilder errorOutput, int exitCode)
        {
            StringBuilder finalResult = new StringBuilder();

            finalResult.AppendFormat("Script Finished with ExitCode: {0}\n", exitCode);
            finalResult.AppendLine("Output:");
            finalResult.AppendLine(output.ToString());
            finalResult.AppendLine("Error Output:");
            finalResult.AppendLine(errorOutput.ToString());

            return finalResult.ToString();
        }

        private static string QuoteForShell(string value)
        {
            // Wraps the value in single quotes and turns each embedded quote into '\'' so bash
            // reads it literally. For example, a'b becomes 'a'\''b', and null becomes ''.
            return "'" + (value ?? string.Empty).Replace("'", "'\\''") + "'";
        }

        private string GenTemporaryScriptWithEnvVars(string sourceScriptPath, Dictionary<string, object> parameters)
        {
            ParamParser parser = new ParamParser();

            // First callback: for an exact TransferPrescriptParameter or
            // TransferPostscriptParameter, it exports each public property as name_Property by
            // running the same parser on each value, so property values go through the other
            // callbacks. A null property value makes TryParse throw.
            parser.Add((name, param) =>
            {
                if (param.GetType() != typeof(TransferPrescriptParameter) && param.GetType() != typeof(TransferPostscriptParameter))
                {
                    return null;
                }
                StringBuilder script = new StringBuilder();
                foreach (PropertyInfo property in param.GetType().GetProperties())
                {
                    object value = property.GetValue(param, null);
                    string parsed = parser.TryParse($"{name}_{property.Name}", value);
                    if (!string.IsNullOrEmpty(parsed))
                    {
                        script.AppendLine(parsed);
                    }
                }
                return script.ToString();
            });

            parser.Add((name, param) =>
            {
                Type type = param.GetType();

                // Second callback: it returns null, so nothing is exported, for a type whose
                // namespace contains the marker but that declares no public instance ToString. Any
                // other type is exported as its quoted ToString. Example: name Timeout with the
                // int 5 gives export Timeout='5'.
                if (type.Namespace.Contains(_namespace) && type.GetMethod("ToString", BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance) == null)
                {
                    return null;
                }

                return $"export {name}={QuoteForShell(param.ToString())}";
            });

            // This callback is registered by exact type, so it is used instead of the list
            // callbacks. The enum name is placed in single quotes without QuoteForShell.
            parser.Add(typeof(ShadowCopyType), (name, param) =>
            {
                return $"export {name}='{((ShadowCopyType)param).ToString()}'";
            });

            StringBuilder scriptContent = new StringBuilder();
            scriptContent.AppendLine("#!/bin/bash");
            if (parameters != null)
            {
                foreach (var item in parameters)
                {
                    // A parameter that no callback handles yields null, which AppendLine writes as
                    // an empty line.
                    scriptContent.AppendLine(parser.TryParse(item.Key, item.Value));
                }
            }

            // Sources the original script, so it runs in this same bash process after the exports.
            scriptContent.AppendFormat(". {0}", QuoteForShell(sourceScriptPath));

            // GetTempFileName creates an empty, uniquely named file, which is overwritten here;
            // the caller deletes it after the run.
            string filePath = Path.GetTempFileName();
            File.WriteAllText(filePath, scriptContent.ToString());

            return filePath;
        }
    }
}
