/*
 * Reader hooks for a wrapper format: parse the header and footer, track the bytes read, then
 * validate.
 */
namespace Unity.IO.Compression
{
    internal interface IFileFormatReader
    {
        bool ReadHeader(InputBuffer input);
        bool ReadFooter(InputBuffer input);
        void UpdateWithBytesRead(byte[] buffer, int offset, int bytesToCopy);
        void Validate();
    }
}
