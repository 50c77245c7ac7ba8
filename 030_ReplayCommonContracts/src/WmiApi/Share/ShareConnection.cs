/*
 * Settable pair naming a share and the user connected to it.
 */
namespace Replay.Common.Contracts.WmiApi.Share
{
    public class ShareConnection
    {
        public string ShareName { get; set; }

        public string UserName { get; set; }
    }
}
