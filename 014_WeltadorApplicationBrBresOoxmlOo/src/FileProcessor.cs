using System;
using System.IO;
using System.IO.Compression;

namespace Weltador.Application.Br.Bres.Ooxml.OoxmlAddin
{ 
   public class FileProcessor
    {
        private static readonly Guid SolutionID = new Guid("5c725371-594a-4917-a85d-314b1921bf18");
        public const string BaClientVerParam = "WELTADOR BA Client Version";
        const int BufferSize = 4096;

        public static bool IsGZip(byte[] arr)
        {
            // Checks only the two-byte gzip magic number (0x1F 0x8B); arrays shorter than two
            // bytes are never treated as gzip.
            return arr.Length >= 2 && arr[0] == 31 && arr[1] == 139;
        }

        /// <summary>
        /// Inflates the gzip bytes into a temp file named after the output with ".temp" appended,
        /// then strips characters invalid in XML into the final file; the temp file is left on
        /// disk.
        /// </summary>
        public static void DecompressAndWrite(byte[] gzip, String outFileName)
        {
            String tempFile = outFileName + ".temp";
            using (System.IO.FileStream fileStream = File.Create(tempFile))
            {
                using (MemoryStream memoryStream = new MemoryStream(gzip))
                {
                    using (GZipStream decompressionStream = new GZipStream(memoryStream, CompressionMode.Decompress))
                    {
                        
                        int bytesRead;
                        byte[] buf = new byte[BufferSize];
                        // Read returns 0 only at the end of the stream, so a short read just
                        // writes fewer bytes and the loop goes on.
                        while ((bytesRead = decompressionStream.Read(buf, 0, buf.Length)) != 0)
                            fileStream.Write(buf, 0, bytesRead);                        
                    }
                }
            }

            RemoveInvalidChars(tempFile, outFileName);
        }

        /// <summary>
        /// Same as DecompressAndWrite but streams the gzip from a file on disk instead of a byte
        /// array.
        /// </summary>
        public static void ReadDecompressAndWrite(String inFileName, String outFileName)
        {
            String tempFile = outFileName + ".temp";
            FileInfo fileToDecompress = new FileInfo(inFileName);
            using (FileStream originalFileStream = fileToDecompress.OpenRead())
            {
                using (System.IO.FileStream fileStream = File.Create(tempFile))
                {                   
                    using (GZipStream decompressionStream = new GZipStream(originalFileStream, CompressionMode.Decompress))
                    {
                        int bytesRead;
                        byte[] buf = new byte[BufferSize];
                        while ((bytesRead = decompressionStream.Read(buf, 0, buf.Length)) != 0)
                            fileStream.Write(buf, 0, bytesRead);                        
                    }
                }
            }

            RemoveInvalidChars(tempFile, outFileName);
        }

        /// <summary>
        /// 10 MB is 10 * 1024 * 1024 = 10485760 bytes; files up to and including that size are read
        /// whole, larger ones line by line to keep memory low.
        /// </summary>
        private static void RemoveInvalidChars(string tempFile, string outFileName)
        {
            FileInfo fileToProcess = new FileInfo(tempFile);
            // Removes invalid chars and write to final Dsrd file
            // If file size is greater than 10MB use read stream to reduce memory consumption
            if (fileToProcess.Length <= (10 * 1024 * 1024))
                RemoveInvalidCharsSmallFile(tempFile, outFileName);  
            else
                RemoveInvalidCharsLargeFile(tempFile, outFileName);
        }

        /// <summary>
        /// Removes invalid chars from small Dsrd files and writes to new file
        /// </summary>
        /// <param name="tempFile"></param>
        /// <param name="outFileName"></param>
        /// <exception cref="Exception"></exception>
        private static void RemoveInvalidCharsSmallFile(string tempFile, string outFileName)
        {
            try
            {
                // ReadAllText detects the encoding from a byte order mark and otherwise reads
                // UTF-8; the writer always writes UTF-8.
                string fileContent = File.ReadAllText(tempFile);
                using (StreamWriter writer = new StreamWriter(outFileName))
                {
                    WriteValidXmlChars(writer, fileContent);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Removes invalid chars from large Dsrd files and writes to new file
        /// </summary>
        /// <param name="tempFile"></param>
        /// <param name="outFileName"></param>
        /// <exception cref="Exception"></exception>
        private static void RemoveInvalidCharsLargeFile(string tempFile, string outFileName)
        {
            try
            {
                using (StreamReader reader = new StreamReader(tempFile))
                {
                    using (StreamWriter writer = new StreamWriter(outFileName))
                    {
                        string line;
                        // ReadLine drops the line ending whether it was CR, LF or CRLF, so the
                        // output uses the platform line ending and gains one after the last line
                        // even if the input had none.
                        while ((line = reader.ReadLine()) != null)
                        {
                            WriteValidXmlChars(writer, line);
                            writer.WriteLine();
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Writes the characters of text that are valid in XML and leaves out the others
        /// </summary>
        private static void WriteValidXmlChars(TextWriter writer, string text)
        {
            for (int i = 0; i < text.Length; i++)
            {
                char ch = text[i];
                // A char is one UTF-16 unit, so surrogate pairs are copied whole;
                // lone surrogate halves (0xD800 to 0xDFFF) fail this test.
                if (char.IsSurrogatePair(text, i))
                {
                    writer.Write(ch);
                    writer.Write(text[++i]);
                }
                else if (IsValidXmlChar(ch))
                    writer.Write(ch);
            }
        }

        /// <summary>
        /// Returns True if valid xml char,else returns False 
        /// Referred: https://www.w3.org/TR/xml/#charsets part(2.2 Characters)
        /// </summary>
        /// <param name="ic"></param>
        /// <returns></returns>
        static bool IsValidXmlChar(int ic)
        {
            // Allows tab, LF, CR and the Char ranges of the XML 1.0 specification; other control
            // characters such as 0x0 to 0x8 fail.
            return (ic == 0x9) ||
                   (ic == 0xA) ||
                   (ic == 0xD) ||
                   ((ic >= 0x20) && (ic <= 0xD7FF)) ||
                   ((ic >= 0xE000) && (ic <= 0xFFFD)) ||
                   ((ic >= 0x10000) && (ic <= 0x10FFFF));
        }
    }
}
