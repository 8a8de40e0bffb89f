/*
 * Each call builds a new RecyclableMemoryStreamManager, so no buffer pool is shared between the
 * streams.
 */
using Microsoft.IO;

namespace WinApp.DataAccess
{
    public static class MemoryStreamFactory
    {
        public static RecyclableMemoryStream CreateRecyclableMemoryStream()
        {
            // The manager is created with a 1024-byte block size, a 1 MiB large-buffer multiple
            // and a 128 MiB maximum buffer size.
            return new RecyclableMemoryStream(new RecyclableMemoryStreamManager(1024, 1048576, 134217728));
        }
    }
}
