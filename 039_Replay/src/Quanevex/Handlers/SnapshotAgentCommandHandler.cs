/*
 * Asks a remote agent, over HTTPS, to run a self-backup of chosen local volumes into a directory,
 * then shows progress until it ends. Arguments are one or more device paths followed by the target
 * directory. Each device is mapped to its partition UniqueId, which is matched against the
 * DriverId of the agent's current volumes. The matched volume names go into a single
 * StartSelfBackup request. The agent is then polled once a second until every volume has finished
 * or reported an error.
 */
namespace Replay.Quanevex.Handlers
{
    using Agent.Client;
    using Agent.Contracts.Transfer.SelfBackup;
    using Quanevex.Commands;
    using Common.Contracts.CollectionAlgorithms;
    using Common.Contracts.Metadata.Storage;
    using Common.Contracts.Storage;
    using Common.Contracts.Utilities.Converters;
    using Common.Implementation.Win32Api;
    using Common.Containers.Implementation.Buffers;
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading;

    internal class SnapshotAgentCommandHandler : CommandHandler
    {
        public SnapshotAgentCommandHandler(CommandParser parser)
            : base(parser)
        {
            // Server credentials are required because the handler calls the agent API with them.
            this.RequiresServerCredentials = true;
        }

        public SnapshotAgentCommandHandler(InteractiveStateManager manager)
            : base(manager)
        {
            this.RequiresServerCredentials = true;
        }

        /// <summary>
        /// Handles the command.
        /// </summary>
        public override void HandleCommand()
        {
            string[] args = Parser.CommandArguments.Arguments.Split(' ');
            PerformAgentSnapshot(args, Parser.ServerInformation, false);
        }

        /// <summary>
        /// Handles the interactive command.
        /// </summary>
        public override void HandleInteractiveCommand()
        {
            this.LogDebugInfo();

            // The interactive path uses the state manager's server details, but, like the
            // command-line path, it passes askUser as false.
            PerformAgentSnapshot(StateManager.CommandParameters, StateManager.ServerInformation, false);
        }

        private void PerformAgentSnapshot(string[] args, ServerInformation serverInfo, bool askUser = true)
        {
            // At least two arguments are needed: one or more devices, then the directory.
            if (args == null || args.Count() < 2 || serverInfo == null)
            {
                Console.WriteLine("Invalid arguments for snapshot agent command.  Please enter valid arguments or type help for more information.");
                return;
            }

            var agentAddress = new Uri($"https://{serverInfo.Server}:{serverInfo.Port}/ralridor/api/agent/");
            // The last argument is always taken as the snapshot base directory.
            string directory = args[args.Length - 1];

            LinuxHardware hw = this.GetLinuxHardware();
            hw.RefreshDevices();

            Collection<Guid> volumeGuids = new Collection<Guid>();
            // Every argument except the last is checked. Those not starting with "/" are silently
            // skipped, and a device with no partition aborts before the agent is contacted.
            for (int i = 0; i <= args.Length - 2; ++i)
            {
                if (args[i].StartsWith("/", StringComparison.Ordinal))
                {
                    LinuxPartition sourcePartition = hw.GetPartitionForDevice(args[i]);
                    if (sourcePartition == null)
                    {
                        Console.WriteLine("Failed to get partition for source device.");
                        return;
                    }

                    volumeGuids.Add(sourcePartition.UniqueId);
                }
            }

            var agentClient = new AgentClient(agentAddress);
            agentClient.UseSpecificCredentials(serverInfo.Credentials);

            // Only agent volumes whose DriverId matches a requested partition id are kept, so a
            // device the agent does not know about is silently left out.
            var volumes = agentClient.AgentMetadataManagement.GetCurrent(null)
                .Volumes
                .Where(x => volumeGuids.Contains(x.DriverId.Value))
                .ToList();

            var transferRequest = new TransferRequestSelfBackup()
                {
                SnapshotBaseDirectory = directory
                };

            // The request identifies volumes by their agent-side names, not by device path.
            transferRequest.Volumes.AddRange(volumes.Select(x => x.Name));
            agentClient.TransferManagementSelfBackup.StartSelfBackup(transferRequest);

            DateTime startTime = DateTime.Now;

            while (true)
            {
                var allCompleted = true;
                foreach (Volume volume in volumes)
                {
                    TransferProgressInfoSelfBackup volProgress = agentClient.TransferManagementSelfBackup.GetVolumeTransferProgress(volume.Name.GuidName);

                    // A volume counts as done when it is Finished or carries an error. The loop
                    // ends only when all of them are done.
                    allCompleted &= volProgress.TransferStage == TransferStageSelfBackup.Finished || volProgress.Error != null;

                    // Volumes with an error print no progress line.
                    if (volProgress.Error == null)
                    {
                        ulong totalDataToRead = volProgress.TotalBytesToTransfer;
                        ulong totalDataRead = volProgress.Transferred;

                        TimeSpan elapsedTime = DateTime.Now - startTime;
                        // The rate is measured from the start of the whole request. Every volume
                        // writes to the same console line, so with several volumes the last one
                        // polled is what stays visible.
                        double dataPerSecond = ((totalDataRead != 0) ? (totalDataRead / elapsedTime.TotalSeconds) : double.NaN);

                        try
                        {
                            TimeSpan timeLeft = (!double.IsNaN(dataPerSecond)
                                ? TimeSpan.FromSeconds((totalDataToRead - totalDataRead) / dataPerSecond)
                                : TimeSpan.MaxValue);

                            Console.SetCursorPosition(0, Console.CursorTop);

                            Console.Write(
                                @"Remaining {0}, {1}/{2} copied,  {3:0.#}% completed ({4}/s).    ",
                                timeLeft.ToString(@"hh\:mm\:ss"),
                                ByteCount.Format(totalDataRead),
                                ByteCount.Format(totalDataToRead),
                                (double)(100*totalDataRead)/(double)totalDataToRead, /* NOTE: this step may overflow! */
                                ByteCount.Format((ulong) dataPerSecond));
                        }
                        catch (Exception ex)
                        {
                            CommandHandler._logger.ErrorException(ex,
                                "Failed to display transfer data progress: totalDataRead={0}, totalBytesToRestore={1}, dataPerSecond={2}.",
                                totalDataRead, totalDataToRead, dataPerSecond);
                        }
                    }
                }

                // With no matching volumes the loop ends on its first pass and only prints the
                // elapsed time.
                if (allCompleted)
                {
                    TimeSpan elapsedTime = DateTime.Now - startTime;

                    Console.WriteLine();
                    Console.WriteLine(@"Total elapsed time: {0}. ", elapsedTime.ToString(@"hh\:mm\:ss"));
                    Console.WriteLine();

                    return;
                }

                // A one-second pause between polls sets the refresh rate of the display and of
                // agent requests.
                Thread.Sleep(TimeSpan.FromSeconds(1));
            }
        }
    }
}
