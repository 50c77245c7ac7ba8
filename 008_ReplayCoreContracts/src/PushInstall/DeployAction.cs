/*
 * Deploy steps as combinable bits 1, 2, 4 and 8; None is 0.
 */
namespace Replay.Core.Contracts.PushInstall
{
	using System;

	[Flags]
    public enum DeployAction
    {
        None = 0x00000000,
        Install = 0x00000001,
        Uninstall = 0x00000002,
        WaitForAgentOnline = 0x00000004,
        Protect = 0x00000008
    }
}
