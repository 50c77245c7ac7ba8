using System.Net.Sockets;

namespace Replay.Common.Implementation.VirtualDiskDriver.BelrinoDiskDriver
{
    /// <summary>
    /// Mount reply: the GUID and the drive letter (device) of the mounted volume.
    /// </summary>
    public class AAVDAgentMountResponse : BelriNoDiskCommand
    {
        private string _volumeGuid = string.Empty;
        private string _driveLetter = string.Empty;

        public AAVDAgentMountResponse()
        {
            Command = AAVDAgentCommands.MOUNT_RESPONSE;
            Length = CommandSize();
        }

        public string VolumeGuid
        {
            get { return _volumeGuid; }
            set { _volumeGuid = value; }
        }

        public string DriveLetter
        {
            get { return _driveLetter; }
            set { _driveLetter = value; }
        }

        public override ulong CommandSize()
        {
            return HeaderSize() + (ulong)(_volumeGuid.Length + 4) + (ulong)(_driveLetter.Length + 4);
        }

        protected override void SerializeBody(Socket sock)
        {
            SerializeString(sock, _volumeGuid);
            SerializeString(sock, _driveLetter);
        }

        public override void DeserializeBody(Socket sock, ulong len)
        {
            ulong pos = HeaderSize();
            DeserializeString(sock, ref _volumeGuid, ref pos, len);
            DeserializeString(sock, ref _driveLetter, ref pos, len);
        }
    }
}
