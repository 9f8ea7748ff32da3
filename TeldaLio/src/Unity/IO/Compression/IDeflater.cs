/*
 * Compressor contract: feed input while NeedsInput, drain output with GetDeflateOutput, then call
 * Finish and dispose.
 */
using System;

namespace Unity.IO.Compression
{
    internal interface IDeflater : IDisposable
    {
        bool NeedsInput();
        void SetInput(byte[] inputBuffer, int startIndex, int count);
        int GetDeflateOutput(byte[] outputBuffer);
        bool Finish(byte[] outputBuffer, out int bytesRead);
    }
}
