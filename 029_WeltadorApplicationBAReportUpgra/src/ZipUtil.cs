/*
 * Packs and unpacks zip archives with SharpZipLib, and checks whether a file begins with the zip
 * signature. UnzipFile writes every file entry under a target folder and refuses entries whose
 * resolved path falls outside it. ZipFile walks a folder tree recursively through CompressFolder
 * and names each entry by its path relative to that folder. Both accept an optional password.
 * FileProcessor calls them without a password to repack a report in place, and calls IsZipFile to
 * reject files that are not packages.
 */
#region Using directives

using System;
using System.Linq;
using System.Text;

using System.IO;

using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;

#endregion

namespace Weltador.Application.BAReportUpgradeUtility
{
    #region ZipUtil Class
    /// <summary>
    /// This class uses the SharpZipLib to extract or zip with password
    /// protection an entire directory structure.
    /// Extraction of zip file can be done with or without a password.
    /// </summary>
    public static class ZipUtil
    {
        /// <summary>
        /// Unzips a password-protected zip file to a given directory
        /// </summary>
        /// <param name="archiveFilenameIn">Fullpath to the archive</param>
        /// <param name="password">The password</param>
        /// <param name="outFolder">Folder where the contents will be unzipped</param>
        public static void UnzipFile(string archiveFilenameIn, string password, string outFolder)
        {
            // Stays null until the archive opens, so the finally block closes only what was
            // actually opened.
            ZipFile zipFile = null;
            try
            {
                FileStream fs = File.OpenRead(archiveFilenameIn);
                zipFile = new ZipFile(fs);
                if (!string.IsNullOrEmpty(password))
                {
                    zipFile.Password = password;		// AES encrypted entries are handled automatically
                }
                // A null or empty outFolder means the current directory. The trailing separator
                // keeps the StartsWith test below exact: with a base of "C:\out", the path
                // "C:\outside\x" would otherwise pass.
                string baseFolder = Path.GetFullPath(string.IsNullOrEmpty(outFolder) ? "." : outFolder);
                if (!baseFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    baseFolder += Path.DirectorySeparatorChar;
                }
                foreach (ZipEntry zipEntry in zipFile)
                {
                    // Directory entries are skipped, because the needed folders are created from
                    // each file's path.
                    if (!zipEntry.IsFile)
                    {
                        continue;           // Ignore directories
                    }
                    String entryFileName = zipEntry.Name;

                    byte[] buffer = new byte[4096];		// 4K is optimum
                    Stream zipStream = zipFile.GetInputStream(zipEntry);

                    // An entry such as "..\a.txt" resolves outside the base folder and throws.
                    // This stops the whole extraction, and any files already written stay on disk.
                    String fullZipToPath = Path.GetFullPath(Path.Combine(baseFolder, entryFileName));
                    if (!fullZipToPath.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase))
                    {
                        throw new IOException("Zip entry '" + entryFileName + "' points outside of the target folder.");
                    }
                    string directoryName = Path.GetDirectoryName(fullZipToPath);
                    if (directoryName.Length > 0)
                        Directory.CreateDirectory(directoryName);

                    // Unzip file in buffered chunks. This is just as fast as unpacking
                    // to a buffer the full size of the file, but does not waste memory.
                    // The "using" will close the stream even if an exception occurs.
                    using (FileStream streamWriter = File.Create(fullZipToPath))
                    {
                        StreamUtils.Copy(zipStream, streamWriter, buffer);
                    }
                }
            }
            finally
            {
                if (zipFile != null)
                {
                    // Setting IsStreamOwner makes Close also close the FileStream opened above.
                    zipFile.IsStreamOwner = true; // Makes close also shut the underlying stream
                    zipFile.Close(); // Ensure we release resources
                }
            }
        }

        /// <summary>
        /// Creates a zip file from the files in the given folder.
        /// Entries that have path information in it's names will convert those into
        /// directory names in the archive.
        /// </summary>
        /// <param name="outPathname">The fillpath to be created</param>
        /// <param name="password">The password to protect the archive</param>
        /// <param name="folderName">The folder to add files from to the archive</param>
        public static void ZipFile(string outPathname, string password, string folderName)
        {
            
            FileStream fsOut = File.Create(outPathname);
            ZipOutputStream zipStream = new ZipOutputStream(fsOut);

            // Level 3 favours speed over size on a 0-9 scale.
            zipStream.SetLevel(3); //0-9, 9 being the highest level of compression

            zipStream.Password = password;  // optional. Null is the same as not setting. Required if using AES.

            // This setting will strip the leading part of the folder path in the entries, to
            // make the entries relative to the starting folder.
            int folderOffset = folderName.Length + (folderName.EndsWith("\\") ? 0 : 1);

            // folderOffset removes the folder prefix and its separator. For example, with folder
            // "C:\tmp\f" (8 characters) the offset is 9, so "C:\tmp\f\x\a.xml" becomes the entry
            // "x\a.xml".
            CompressFolder(folderName, zipStream, folderOffset);

            zipStream.IsStreamOwner = true;	// Makes the Close also Close the underlying stream
            zipStream.Close();
        }

        /// <summary>
        /// Adds the files of the current folder first, then recurses into subfolders with the same
        /// offset, so all entry names stay relative to the top folder. Empty folders produce no
        /// entries.
        /// </summary>
        private static void CompressFolder(string path, ZipOutputStream zipStream, int folderOffset)
        {
            string[] files = Directory.GetFiles(path);

            foreach (string filename in files)
            {
                FileInfo fi = new FileInfo(filename);

                string entryName = filename.Substring(folderOffset); // Makes the name in zip based on the folder
                // CleanName turns backslashes into forward slashes and drops any drive prefix.
                entryName = ZipEntry.CleanName(entryName); // Removes drive from name and fixes slash direction
                ZipEntry newEntry = new ZipEntry(entryName);
                newEntry.DateTime = fi.LastWriteTime; // Note the zip format stores 2 second granularity

                // Setting the Size lets the zip be unpacked by older extractors that do not understand Zip64.
                newEntry.Size = fi.Length;

                // The entry's size and timestamp must be set before PutNextEntry writes its
                // header.
                zipStream.PutNextEntry(newEntry);

                // Zip the file in buffered chunks
                // the "using" will close the stream even if an exception occurs
                byte[] buffer = new byte[4096];
                using (FileStream streamReader = File.OpenRead(filename))
                {
                    StreamUtils.Copy(streamReader, zipStream, buffer);
                }
                zipStream.CloseEntry();
            }
            string[] folders = Directory.GetDirectories(path);
            foreach (string folder in folders)
            {
                CompressFolder(folder, zipStream, folderOffset);
            }
        }
        #endregion

        /// <summary>
        /// Check whether the report file is a zip file
        /// </summary>
        /// <param name="fullName">File full name</param>
        /// <returns>True if zip file</returns>
        internal static bool IsZipFile(string fullName)
        {
            // Compares the first two bytes with ASCII "PK". A file shorter than two bytes leaves
            // zero bytes in the buffer and returns false. Any file that starts with "PK" passes,
            // even if it is not a valid archive.
            using (FileStream fs = File.OpenRead(fullName))
            {
                byte[] b = new byte[2];
                fs.Read(b, 0, b.Length);
                fs.Close();
                string value = System.Text.Encoding.ASCII.GetString(b);
                if ("PK".Equals(value))
                {
                    return true;
                }
                return false;
            }
        }
    }
}
