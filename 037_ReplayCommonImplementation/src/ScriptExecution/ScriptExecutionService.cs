/*
 * Maps a script name to a .sh file in the configured scripts directory and hands it to the
 * injected interactor, skipping files that do not exist. RunPowerShellScriptOnExportedVM adds a
 * gate. It runs the script only when the root volume has the metadata file and the metadata
 * reports WasExported. It then writes back the volume information it read beforehand, whether the
 * script succeeds or fails.
 */
using Replay.Common.Contracts.PowerShellExecution;
using Replay.Logging;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Threading;

namespace Replay.Common.Implementation.ScriptExecution
{
    public class ScriptExecutionService : IPowerShellExecutionService
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        private IPowerShellInteractor _scriptInteractor;
        private Drivers.IDriverMetadataManager _metadataManager;
        
        /// <summary>
        /// The exported-machine check reads and writes metadata at the file system root.
        /// </summary>
        private const string RootMountPath = "/";
        private const string GarnenorScriptDir = "/opt/apprecovery/scripts/";

        /// <summary>
        /// Each ScriptName used here needs an entry; a missing entry makes the lookup in
        /// RunPowerShellScriptFromFile throw KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<ScriptName, string> _fileNames = new Dictionary<ScriptName, string>
        {
            {ScriptName.PreExportScript, "PreExportScript.sh"},
            {ScriptName.PostExportScript, "PostExportScript.sh"},
            {ScriptName.PreTransferScript, "PreTransferScript.sh"},
            {ScriptName.PostTransferScript, "PostTransferScript.sh"},
            {ScriptName.PreNightlyJobScript, "PreNightlyJobScript.sh"},
            {ScriptName.PostNightlyJobScript, "PostNightlyJobScript.sh"},
            {ScriptName.PreBackupJobScript, "PreBackupJobScript.sh"},
            {ScriptName.PostBackupJobScript, "PostBackupJobScript.sh"},
            {ScriptName.PreBackupWritingSegmentScript, "PreBackupWritingSegmentScript.sh"},
            {ScriptName.PostBackupWritingSegmentScript, "PostBackupWritingSegmentScript.sh"},
            {ScriptName.PreRestoreJobScript, "PreRestoreJobScript.sh"},
            {ScriptName.PostRestoreJobScript, "PostRestoreJobScript.sh"},
            {ScriptName.PreRestoreReadingSegmentScript, "PreRestoreReadingSegmentScript.sh"},
            {ScriptName.PostRestoreReadingSegmentScript, "PostRestoreReadingSegmentScript.sh"},
            {ScriptName.PreSnapshotScript, "PreSnapshotScript.sh"},
            {ScriptName.PostSnapshotScript, "PostSnapshotScript.sh"}
        };

        public string ScriptsDirectory
        {
            get
            {
                // The garnenorScriptsPath app setting is used when present; otherwise the built-in
                // directory is used.
                return ConfigurationManager.AppSettings["garnenorScriptsPath"] ?? GarnenorScriptDir;
            }
        }

        public ScriptExecutionService(IPowerShellInteractor interactor,
                                      Drivers.IDriverMetadataManager metadataManager)
        {
            _scriptInteractor = interactor;
            _metadataManager = metadataManager;
        }
        public void RunPowerShellScriptFromFile(ScriptName scriptName, Dictionary<string, object> parameters, CancellationToken cancellationToken)
        {
            _logger.Info("Starting script {0}", scriptName);
            string scriptPath = Path.Combine(ScriptsDirectory, _fileNames[scriptName]);

            // A missing script is not an error: it is logged as a warning, and the method returns.
            if (!File.Exists(scriptPath))
            {
                _logger.Warn("File {0} doesn't exist. Execution of this script is skipped", scriptPath);
                return;
            }

            // Always passes false for the remote-runspace flag.
            _scriptInteractor.RunPowerShellScriptFromFile(scriptPath, parameters, false, cancellationToken);
        }

        public void RunPowerShellScriptOnExportedVM(ScriptName scriptName, Dictionary<string, object> parameters, bool ignoreException, CancellationToken cancellationToken)
        {
            _logger.Info("Starting script on exported machine {0}", scriptName);

            // Without this file on the root volume, the method returns before reading any
            // metadata.
            if (!File.Exists(Path.Combine(RootMountPath, ".blksnap", "AAData.md")))
            {
                _logger.Debug("There is no metadata file found on a root volume");
                return;
            }

            // Both values are read before the script runs. The volume information captured here is
            // what the finally block writes back.
            Drivers.VolumeMetadataLinux metadata = _metadataManager.GetMetadataForMountPath(RootMountPath);
            Drivers.VolumeInformation volumeInformation = _metadataManager.GetVolumeInformation(RootMountPath);

            // If wasn't exported should not write new metadata to mount path.
            if (!metadata.WasExported)
            {
                _logger.Debug("Not a VM exported machine, skipping Run-On-Exported-VM-First-Boot script execution");
                return;
            }

            _logger.Debug("Trying to run script on agent");
            try
            {
                // Goes through the same file lookup and missing-file skip as a direct call.
                RunPowerShellScriptFromFile(scriptName, parameters, cancellationToken);
            }
            catch (Exception e)
            {
                _logger.ErrorException(e, e.Message);
                // With ignoreException set, the failure is only logged; otherwise it is rewrapped
                // as PowerShellExecutionException.
                if (!ignoreException)
                {
                    throw new PowerShellExecutionException("Error executing conditional script", e);
                }
            }
            finally
            {
                // Runs on success and failure alike, writing back the volume information read
                // before the script.
                _metadataManager.WriteVolumeInformation(RootMountPath, volumeInformation);
            }
        }
    }
}
