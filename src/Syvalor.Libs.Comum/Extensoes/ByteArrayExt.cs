/*
 * Provides gzip helpers over byte arrays, working fully in memory and returning new arrays.
 * Compress writes the input through a GZipStream, and Decompress reverses it by reading the gzip
 * stream in chunks.
 */
using System.IO;
using System.IO.Compression;

namespace Syvalor.Libs.Comum.Extensoes
{
    public static class ByteArrayExt
    {
        /// <summary>
        /// Descomprime um array
        /// </summary>
        /// <param name="gzip">Array comprimido</param>
        /// <returns>Array Descomprimido</returns>
        public static byte[] Decompress(this byte[] gzip)
        {
            using (var stream = new GZipStream(new MemoryStream(gzip), CompressionMode.Decompress))
            {
                const int size = 4096;
                byte[] buffer = new byte[size];
                using (MemoryStream memory = new MemoryStream())
                {
                    int count = 0;
                    do
                    {
                        // Read may return fewer than 4096 bytes before the end, so only count
                        // bytes are copied. A return of 0 marks the end of the data and stops the
                        // loop.
                        count = stream.Read(buffer, 0, size);
                        if (count > 0)
                            memory.Write(buffer, 0, count);
                    }
                    while (count > 0);
                    return memory.ToArray();
                }
            }
        }

        /// <summary>
        /// Compacta um array
        /// </summary>
        /// <param name="gzip">Array a ser compactado</param>
        /// <returns></returns>
        public static byte[] Compress(this byte[] gzip)
        {
            using (var stream = new MemoryStream())
            {
                using (var gz = new GZipStream(stream, CompressionMode.Compress))
                {
                    using (var memory = new MemoryStream(gzip))
                    {
                        memory.CopyTo(gz);
                    }
                }
                // Runs only after the GZipStream's using block has closed, because disposing that
                // stream flushes the final compressed block and footer.
                return stream.ToArray();
            }
        }
    }
}
