/*
 * Creates a transmit session from a file transmit request.
 */
namespace Replay.Common.Contracts.FileTransferring
{
    public interface IFileTransmitSessionFactory
    {
        IFileTransmitSession Create(FileTransmitRequest fileTransmitRequest);
    }
}
