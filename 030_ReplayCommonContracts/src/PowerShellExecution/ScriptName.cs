/*
 * Names the PowerShell hook scripts, and each member's Description attribute holds its .ps1 file
 * name. The members come in pre/post pairs for export, transfer, nightly job, backup job, backup
 * segment writing, restore job, restore segment reading and snapshot. After these pairs come a
 * single Hyper-V agent pre-script and the VirtualBox additions installer, neither with a partner.
 * No values are written out, so they count up from 0 by position, and inserting a member shifts
 * every later number.
 */
namespace Replay.Common.Contracts.PowerShellExecution
{
    using System.ComponentModel;

    public enum ScriptName
    {
        [Description("PreExportScript.ps1")]
        PreExportScript,

        [Description("PostExportScript.ps1")]
        PostExportScript,

        [Description("PreTransferScript.ps1")]
        PreTransferScript,

        [Description("PostTransferScript.ps1")]
        PostTransferScript,

        [Description("PreNightlyJobScript.ps1")]
        PreNightlyJobScript,

        [Description("PostNightlyJobScript.ps1")]
        PostNightlyJobScript,

        [Description("PreBackupJobScript.ps1")]
        PreBackupJobScript,

        [Description("PostBackupJobScript.ps1")]
        PostBackupJobScript,

        [Description("PreBackupWritingSegmentScript.ps1")]
        PreBackupWritingSegmentScript,

        [Description("PostBackupWritingSegmentScript.ps1")]
        PostBackupWritingSegmentScript,

        [Description("PreRestoreJobScript.ps1")]
        PreRestoreJobScript,

        [Description("PostRestoreJobScript.ps1")]
        PostRestoreJobScript,

        [Description("PreRestoreReadingSegmentScript.ps1")]
        PreRestoreReadingSegmentScript,

        [Description("PostRestoreReadingSegmentScript.ps1")]
        PostRestoreReadingSegmentScript,

        [Description("PreSnapshotScript.ps1")]
        PreSnapshotScript,

        [Description("PostSnapshotScript.ps1")]
        PostSnapshotScript,

        [Description("PreHyperVAgentScript.ps1")]
        PreHyperVAgentScript,

        [Description("VirtualBoxAdditionsInstaller.ps1")]
        VirtualBoxAdditionsInstaller
    }
}
