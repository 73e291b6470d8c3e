/*
 * Compresses and decompresses whole byte arrays in memory with GZip, each method piping bytes
 * through a GZipStream over a MemoryStream and returning a new array.
 */
using System.IO;
using System.IO.Compression;

namespace Weltador.Elredor.Core
{
  public class ElredorCompressionUtil
  {
    private ElredorCompressionUtil()
    {
    }

    public static byte[] Compress(byte[] data)
    {
      MemoryStream outMemoryStream = new MemoryStream(data.Length);
      GZipStream zipStream =
          new GZipStream(outMemoryStream, CompressionMode.Compress);
      zipStream.Write(data, 0, data.Length);
      // Closing flushes the last compressed block and the GZip footer, so it must come before
      // ToArray; a closed MemoryStream still returns its bytes.
      zipStream.Close();
      outMemoryStream.Close();

      return outMemoryStream.ToArray();
    }

    public static byte[] Decompress(byte[] compressedData)
    {
      MemoryStream ms = new MemoryStream();
      Stream s = new GZipStream(new MemoryStream(compressedData),
        CompressionMode.Decompress);

      int size = 2048;
      byte[] writeData = new byte[size];

      while (true)
      {
        // Read returns 0 at the end of the stream, which ends the loop.
        size = s.Read(writeData, 0, size);
        if (size > 0)
        {
          ms.Write(writeData, 0, size);
        }
        else
        {
          break;
        }
      }

      s.Close();
      s.Dispose();
      ms.Close();

      return ms.ToArray();
    }
  }
}
