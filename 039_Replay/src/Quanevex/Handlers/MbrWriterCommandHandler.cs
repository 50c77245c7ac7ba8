/*
 * Runs an external script, whose path comes from the grubInstallScriptPath setting, with three
 * arguments: a partition device, that partition's mount point and a drive device.
 * HandleInteractiveCommand parses and checks the arguments and stops with a console message at the
 * first failed check. InstallMbr then starts the script with each argument quoted, waits for it to
 * exit and echoes its standard output. The script path is resolved once, when the type is first
 * initialized, and is shared by every instance.
 */
using Replay.Common.Ioc;
using Replay.Quanevex.Commands;
using Replay.Agent.Client;
using Replay.Common.Constants;
using Replay.Common.Contracts.Exceptions;
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;

namespace Replay.Quanevex.Handlers
{
    class MbrWriterCommandHandler : CommandHandler
    {
        /// <summary>
        /// A static initializer, so a missing setting is reported only once, when the class is
        /// first used.
        /// </summary>
        static string _grubInstallScriptPath = GetGrubInstallScriptPath();

        private static string GetGrubInstallScriptPath()
        {
            string grubScript = ConfigurationManager.AppSettings["grubInstallScriptPath"];
            // An empty value is treated the same as a missing key, and the fixed default path is
            // used instead.
            if (String.IsNullOrEmpty(grubScript))
            {
                Console.WriteLine("Configuration error: Cannot find the script file path in config. Using the default value");
                grubScript = "/opt/apprecovery/scripts/grubinstall.sh";
            }
            return grubScript;
        }

        public MbrWriterCommandHandler(InteractiveStateManager manager) : base(manager)
        {
        }

        public override void HandleInteractiveCommand()
        {
            MbrWriterCommandArguments args =
                MbrWriterCommandArguments.CreateFromInteractive(this.StateManager.CommandParameters);

            // Null means the interactive parameters could not be turned into arguments.
            if (args != null)
            {
                if (!File.Exists(args.DevicePath))
                {
                    Console.WriteLine("The block device '{0}' does not exist or is invalid.", args.DevicePath);
                    return;
                }
                // The match is exact, so "/boot/" or "//" is rejected.
                if (args.MountPoint != "/" && args.MountPoint != "/boot")
                {
                    Console.WriteLine("Input partition should have mount point / or /boot");
                    return;
                }
                if (!File.Exists(args.DrivePath))
                {
                    Console.WriteLine("The block device '{0}' does not exist or is invalid.", args.DrivePath);
                    return;
                }
                InstallMbr(args);
            }
            else
            {
                Console.WriteLine("Invalid arguments for mbrwriter command.  Please enter valid arguments or type help for more information.");
            }
        }

        private void InstallMbr(MbrWriterCommandArguments args)
        {
            // UseShellExecute must be false for standard output to be redirected; standard error
            // is not redirected and goes to the process's own stream.
            ProcessStartInfo processStartInfo = new ProcessStartInfo
            {
                FileName = _grubInstallScriptPath,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                Arguments = string.Format("{0} {1} {2}", QuoteArgument(args.DevicePath), QuoteArgument(args.MountPoint), QuoteArgument(args.DrivePath))
            };
            Process grubBootLoaderInstallationProcess = Process.Start(processStartInfo);
            // Reading all output before WaitForExit keeps the child from blocking on a full output
            // pipe while this process waits for it.
            string processOutput = grubBootLoaderInstallationProcess.StandardOutput.ReadToEnd();
            grubBootLoaderInstallationProcess.WaitForExit();

            Console.WriteLine(processOutput);
        }

        /// <summary>
        /// Wraps the value in double quotes, doubling each backslash and escaping each quote; null
        /// becomes "". For example, a"b becomes "a\"b".
        /// </summary>
        private static string QuoteArgument(string value)
        {
            return "\"" + (value ?? string.Empty).Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }
    }
}
