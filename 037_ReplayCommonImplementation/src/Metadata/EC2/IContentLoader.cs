/*
 * Fetches text or raw bytes from a URI, with a timed connection attempt.
 */
using System;

namespace Replay.Common.Implementation.Metadata.EC2
{
    public interface IContentLoader
    {
        void TryConnect(Uri uri, TimeSpan timeout);
        string LoadString(Uri uri);
        byte[] LoadBlob(Uri uri);
    }
}
