using System.IO;
using System.IO.Compression;

namespace TeldaLio
{
	public static class CommonUtilities
	{
		/// <summary>
		/// Writes the gzip of the file to path + ".gz", replacing any earlier one.
		/// </summary>
		public static void CompressToGzip(string path)
		{
			using (FileStream input = File.OpenRead(path))
			using (FileStream output = File.Create(path + ".gz"))
			using (var gzip = new GZipStream(output, CompressionLevel.Optimal))
			{
				input.CopyTo(gzip);
			}
		}
	}
}
