// Stand-in for the input buffer of the vendored deflate library, whose implementation is not in
// this code: only named by its IFileFormatReader interface.
namespace Unity.IO.Compression
{
	public class InputBuffer
	{
	}
}
