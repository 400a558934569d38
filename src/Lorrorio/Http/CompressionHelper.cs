using System.IO;
using System.IO.Compression;

namespace Lorrorio.Http
{
    public static class CompressionHelper
    {
        /// <summary>
        /// The data gzip-compressed, for a body sent with Content-Encoding gzip.
        /// </summary>
        public static byte[] CompressData(byte[] data)
        {
            using (var output = new MemoryStream())
            {
                using (var gzip = new GZipStream(output, CompressionMode.Compress))
                {
                    gzip.Write(data, 0, data.Length);
                }
                return output.ToArray();
            }
        }
    }
}
