using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Microsoft.CSharp;
using Replay.Logging;

namespace Replay.Common.Implementation.Diagnostics
{
    /// <summary>
    /// Runs a public static method in a separately compiled executable, so the call survives
    /// independently of the calling process, for example while the caller's own service is being
    /// stopped.
    /// </summary>
    public class OutOfProcRunner : IOutOfProcRunner
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
        private const string TemplateFileName = "OutOfProcHostTemplate.cs";
        /// <summary>
        /// The template resource must contain this marker exactly once; it is replaced by the
        /// generated call statement.
        /// </summary>
        private const string TemplatePlaceholder = "{METHOD CALL GOES HERE}";
        private const string ApplicationNamePlaceholder = "{APPLICATIONNAME}";
        private const string ProductNamePlaceholder = "{PRODUCTNAME}";
        private const string TypeNamePlaceholder = "{TYPENAME}";
        private const string MethodNamePlaceholder = "{METHODNAME}";
       /// <summary>
        /// Define escape codes for characters that are usually escaped in strings within a C# source file.
        /// </summary>
        /// <remarks>
        /// <para>
        /// See http://msdn.microsoft.com/en-us/library/ff711073.aspx
        /// </para>
        /// </remarks>
        private static readonly Dictionary<string, string> _stringEscapeCodes =
            new Dictionary<string, string>
            {
                {"\\", "\\\\"},
                {"\t", "\\t"},
                {"\n", "\\n"},
                {"\r", "\\r"},
                {"\"", "\\\""},
                {"\0", "\\0"},
                {"\a", "\\a"},
                {"\b", "\\b"},
                {"\f", "\\f"},
                {"\v", "\\v"},
            };

        public Process CallMethodOutOfProcess(Type type, string methodName, string[] arguments)
        {
            // Arguments are joined only for the log; null is logged as an empty list.
            _logger.Debug(@"Preparing to call {0}.{1} out of process with arguments '{2}'", type.FullName, methodName, arguments == null ? "" : String.Join(@"','", arguments));

            // Validation must come first, because a bad call would otherwise surface only as a
            // compile error in the generated program.
            ValidateMethodCall(type, methodName, arguments);
            // The order is generate, compile, then launch; each step throws on failure, so no
            // process is started for an invalid call.
            var programCode = GenerateMethodCallCode(type, methodName, arguments);
            var outOfProcessRunnerPath = GenerateExecutable(type, programCode);
            return LaunchExecutable(type, outOfProcessRunnerPath);
        }

        /// <summary>
        /// Verify that the method call is possible.
        /// For the method to be called, it must accept a list of string parameters and be static.
        /// The number of arguments passed must match the number expected by the method.
        /// </summary>
        /// <exception cref="ArgumentException"></exception>
        private static void ValidateMethodCall(Type type, string methodName, string[] arguments)
        {
            // Only public static methods qualify; an instance method or a non-public one is
            // reported as missing.
            var methodInfo = type.GetMethod(methodName, BindingFlags.Static | BindingFlags.Public);
            if (methodInfo == null)
            {                                                                
                throw new ArgumentException(DiagnosticsLocalization.NoPublicStaticMethodByThatName);
            }
            // A null argument array counts as zero arguments, so a parameterless method may be
            // called with null.
            if (methodInfo.GetParameters().Length != (arguments == null ? 0 : arguments.Length))
            {
                throw new ArgumentException(DiagnosticsLocalization.ArgumentCountDoesNotMatchNumberSpecified);
            }
            // Every parameter must be string, because each argument is emitted as a C# string
            // literal.
            foreach (ParameterInfo parameter in methodInfo.GetParameters())
            {
                if (parameter.ParameterType != typeof (string))
                {
                    throw new ArgumentException(DiagnosticsLocalization.TheMethodArgumentsAreNotAllOfTypeString);
                }
            }
            _logger.Debug(@"Method '{0}' on '{1}' is eligible for an out-of-process call", methodName, type);
        }

        /// <summary>
        /// Creates a source code file that calls the method indicated in the type and method name that was passed in, using the arguments provided.
        /// </summary>
        /// <param name="type">The type defining the method to be called.</param>
        /// <param name="methodName">The method name in the type specified that should be called.</param>
        /// <param name="arguments">Arguments to pass to the method.</param>
        private static string GenerateMethodCallCode(Type type, string methodName, string[] arguments)
        {
            var sourceCode = GetTemplate();

            var methodCallSourceText = new StringBuilder();
            // Builds the call text, for example "Ns.Type.Run(\"a\",\"b\");" for two arguments.
            methodCallSourceText.AppendFormat(CultureInfo.InvariantCulture, @"{0}.{1}(", type.FullName.Replace('+', '.'), methodName);
            if (arguments != null && arguments.Any())
            {
                // Each argument is escaped before quoting, so quotes or newlines in a value cannot
                // break the generated source.
                methodCallSourceText.AppendFormat(CultureInfo.InvariantCulture,@"""{0}""", String.Join(@""",""", arguments.Select(x=>EscapeStringLiteral(x))));
            }
            methodCallSourceText.AppendLine(@");");
            // The call is substituted before the name placeholders, so a type or method name
            // cannot inject text into the call line.
            sourceCode.Replace(TemplatePlaceholder, methodCallSourceText.ToString());
            var productAttribute = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof (AssemblyProductAttribute), false).Cast < AssemblyProductAttribute>().SingleOrDefault();
            // Falls back to a fixed name when the executing assembly has no product attribute.
            var product = productAttribute == null ? @"Rapid Recovery" : productAttribute.Product;
            var titleAttribute = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false).Cast<AssemblyTitleAttribute>()
                .SingleOrDefault();
            var title = titleAttribute == null ? @"Rapid Recovery" : titleAttribute.Title;


            sourceCode.Replace(ApplicationNamePlaceholder, title);
            sourceCode.Replace(ProductNamePlaceholder, product);

            sourceCode.Replace(TypeNamePlaceholder, type.FullName);
            sourceCode.Replace(MethodNamePlaceholder, methodName);
            _logger.Debug(@"Generated source code file to call {0}.{1}", type.FullName, methodName);
            return sourceCode.ToString();
        }

        /// <summary>
        /// Backslash must be replaced first, otherwise the backslashes added by later replacements
        /// would be doubled again.
        /// </summary>
        private static string EscapeStringLiteral(string literal)
        {
            var sb = new StringBuilder(literal);
            foreach (var escapeCode in _stringEscapeCodes)
            {
                sb.Replace(escapeCode.Key, escapeCode.Value);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Obtains the pre-defined template for an executable that calls a single method with given parameters, waits for the method to complete, then exits.
        /// Uses the GetManifestResourceStream on the executing assembly.
        /// </summary>
        /// <returns>A string containing the template source code.</returns>        
        private static StringBuilder GetTemplate()
        {
            // The resource name is the class namespace plus the template file name, so the
            // template must be embedded under that namespace.
            var resourcePath = typeof(OutOfProcRunner).Namespace + @"." + OutOfProcRunner.TemplateFileName;
            using(var templateStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourcePath))
            {
                // Returns a builder so that the caller can replace placeholders in place.
                var reader = new StreamReader(templateStream);
                var templateContentsBuilder = new StringBuilder();
                templateContentsBuilder.Append(reader.ReadToEnd());
                return templateContentsBuilder;
            }
        }

        /// <summary>
        /// Compiles the program code specified.
        /// The program is compiled to an executable in a temporary directory; the file path for the executable is returned.
        /// Uses compiler settings to automatically include the type specified, so if it's not static, create an instance of it first.
        /// </summary>
        /// <param name="programCode">A source code program, which must contain a Main method and thus be an executable.</param>
        /// <returns>A file path pointing to a .NET executable file program</returns>        
        private static string GenerateExecutable(Type type, string programCode)
        {
            // Recreating the directory removes a stale executable and old copied assemblies from
            // an earlier run for the same type.
            var tempDirectory = CreateTempDirectory(type);
            using(var provider = new CSharpCodeProvider())
            {
                var compilerParameters = new CompilerParameters
                    {GenerateExecutable = true, OutputAssembly = Path.Combine(tempDirectory, string.Format(CultureInfo.InvariantCulture, @"OutOfProcRunner.exe"))};
                // The target type's assembly and the logging assembly are referenced because the
                // template calls into both.
                var referencedAssemblies = new []{type.Assembly, typeof(LoggerFactory).Assembly};

                foreach (var referencedAssembly in referencedAssemblies)
                {
                    compilerParameters.ReferencedAssemblies.Add(GetAssemblyPath(referencedAssembly));
                }
                _logger.Debug(@"Compiling executable that will perform method call");
                CompilerResults results = provider.CompileAssemblyFromSource(compilerParameters, programCode);
                // Any error aborts the call. Errors are logged one by one because the thrown
                // exception carries only a generic message.
                if (results.Errors.HasErrors)
                {
                    _logger.Error(@"Compilation failed!");
                    foreach (var error in results.Errors)
                    {
                        _logger.Error(@"Compiler error: {0}", error);
                    }
                    throw new ArgumentException(DiagnosticsLocalization.TheMethodCallFailedToCompile);
                }
                _logger.Debug(@"Generated executable '{0}'", compilerParameters.OutputAssembly);
                // Referenced assemblies are copied next to the executable so that it can resolve
                // them from its own folder.
                CopyReferencedAssemblies(referencedAssemblies, tempDirectory);
                return compilerParameters.OutputAssembly;
            }
        }

        private static void CopyReferencedAssemblies(Assembly[] referencedAssemblies, string tempDirectory)
        {
            foreach (var assembly in referencedAssemblies)
            {
                CopyReferencedAssembly(assembly, tempDirectory);
            }
        }

        private static void CopyReferencedAssembly(Assembly assembly, string tempDirectory)
        {
            var assemblyFilePath = GetAssemblyPath(assembly);
            var newAssemblyFilePath = Path.Combine(tempDirectory, Path.GetFileName(assemblyFilePath));
            // An existing file stops the recursion, which prevents endless loops on cyclic or
            // shared references.
            if (File.Exists(newAssemblyFilePath))
            {
                return;
            }
            _logger.Debug(@"Copying referenced assembly '{0}' to '{1}'", assemblyFilePath, newAssemblyFilePath);
            File.Copy(GetAssemblyPath(assembly), newAssemblyFilePath, false);
            var dependentAssemblies = assembly.GetReferencedAssemblies();
            foreach (var dependentAssembly in dependentAssemblies)
            {
                try
                {
                    var loadedAssembly = Assembly.Load(dependentAssembly);
                    // Assemblies in the global assembly cache resolve anywhere and are not copied.
                    if (!loadedAssembly.GlobalAssemblyCache)
                        CopyReferencedAssembly(loadedAssembly, tempDirectory);
                }
                catch (Exception ex)
                {
                    _logger.WarnException(ex,
                        @"Error loading assembly '{0}', referenced by assembly '{1}'.  It's likely that the out-of-process method execution will fail",
                        dependentAssembly.FullName, GetAssemblyPath(assembly));
                }
            }
        }

        private static string GetAssemblyPath(Assembly assembly)
        {
            // CodeBase is a file URI; LocalPath turns it into a file system path.
            var fileUri = new Uri(assembly.CodeBase);
            return fileUri.LocalPath;
        }

        /// <summary>
        /// Creates the temporary directory.  This will be named by the type of the type containing the method to call, prefixed with OutOfProcRunner, so it can be found easily after the fact.
        /// </summary>
        /// <param name="type">The type of the static class that will be loaded in the method call.</param>
        private static string CreateTempDirectory(Type type)
        {
            // One directory per type name, so concurrent runs for the same type would delete each
            // other's files.
            var outOfProcRunnerPath = Path.Combine(Path.GetTempPath(), @"OutOfProcRunner." + type.FullName);
            if (Directory.Exists(outOfProcRunnerPath))
            {
                Directory.Delete(outOfProcRunnerPath, true);
            }
            Directory.CreateDirectory(outOfProcRunnerPath);
            return outOfProcRunnerPath;
        }

        /// <summary>
        /// Executes the method call applied to the specified type in an out of process application defined by the file path to the executable and returns a Process object tracking that executable file.
        /// </summary>
        /// <param name="type">The type of the shared assembly, which contains a static method to call.  We grab the assembly from this type and expect it to contain the method referenced.</param>
        private static Process LaunchExecutable(Type type, string executablePath)
        {
            var appStartInfo = new ProcessStartInfo(executablePath)
                {
                    CreateNoWindow = false,
                    WindowStyle = ProcessWindowStyle.Hidden,
                    WorkingDirectory = Path.GetDirectoryName(type.Assembly.Location)
                };
            _logger.Debug(@"Launching executable '{0}' with working directory '{1}'", executablePath, appStartInfo.WorkingDirectory);
            var process = Process.Start(appStartInfo);
            // Process.Start can return null without throwing; that case is turned into an
            // exception.
            if (process == null)
            {
                var message = string.Format(CultureInfo.InvariantCulture, "Cannot start the process. Executable '{0}', working directory '{1}'", executablePath,
                    appStartInfo.WorkingDirectory);
                _logger.Error(message);
                throw new InvalidOperationException(message);
            }
            _logger.Info(@"Process with name: '{0}' and id: '{1}' has been started", process.ProcessName, process.Id);
            return process;
        }
    }
}
