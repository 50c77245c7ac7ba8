namespace Replay.Core.Contracts.Appliance.VirtualDiskContent
{
    /// <summary>
    /// Contains params for installation of virtual standby content
    /// </summary>
    public sealed class InstallVirtualStandbyContentRequest : InstallContentRequestBase
    {
        public override bool AssignDriveLetter
        {
            get
            {
                // Virtual standby content is the one request type shown here that asks for a drive
                // letter.
                return true;
            }
        }
    }
}
