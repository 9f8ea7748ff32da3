/*
 * Deflate block kinds, numbered as the block type field encodes them.
 */
using Unity.IO.Compression;

namespace Unity.IO.Compression
{
    internal /*no public*/ enum BlockType : int
    {
        Uncompressed = 0,
        Static = 1,
        Dynamic = 2
    }
}
