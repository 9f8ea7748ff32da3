/*
 * Chooses whether a stream decompresses (0) or compresses (1) its data.
 */
using Unity.IO.Compression;

namespace Unity.IO.Compression
{
    public enum CompressionMode
    {
        Decompress = 0,
        Compress = 1
    }
}
