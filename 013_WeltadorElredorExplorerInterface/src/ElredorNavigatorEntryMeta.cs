using System;
using System.Text;
using System.Windows.Forms;

namespace Weltador.Elredor.Explorer.Interfaces
{
    /// <summary>
    /// Immutable description of an entry to be created, such as one built from a dragged web
    /// shortcut.
    /// </summary>
    public class ElredorNavigatorEntryMeta
    {
        public string Name { get; private set; }
        public string Url { get; private set; }
        public string ImageResource { get; private set; }
        public ElredorNavigatorEntryType Type { get; private set; }

        public ElredorNavigatorEntryMeta(string name, string url, string imageResource, ElredorNavigatorEntryType type)
        {
            Name = name;
            Url = url;
            ImageResource = imageResource;
            Type = type;
        }

       

        /// <summary>
        /// Builds a Url-type entry from a dragged internet shortcut. The name is the shortcut's
        /// file name without ".url", or the url itself when no usable file name is found.
        /// </summary>
        public static ElredorNavigatorEntryMeta ParseDragEventDataURLStream(DragEventArgs e)
        {
            var url = String.Empty;
            var filename = String.Empty;

            if (e.Data.GetDataPresent("UniformResourceLocator"))
            {
                Object urlObj = e.Data.GetData("UniformResourceLocator");
                System.IO.MemoryStream memStmUrl = urlObj as System.IO.MemoryStream;
                // Assumes the UniformResourceLocator data is a MemoryStream holding a
                // null-terminated ASCII string; the text up to the first '\0' is kept.
                byte[] byteBlckUrl = memStmUrl.ToArray();
                System.Text.Encoding enc = System.Text.Encoding.ASCII;
                url = enc.GetString(byteBlckUrl);
                url = url.Substring(0, url.IndexOf('\0'));
            }
            if (e.Data.GetDataPresent("FileGroupDescriptor"))
            {
                try
                {
                    System.IO.Stream stream = (System.IO.Stream)e.Data.GetData("FileGroupDescriptor");

                    // Only the first 512 bytes are read; the name field is scanned from offset 76
                    // until a zero byte.
                    Byte[] fileGroupDescriptor = new Byte[512]; // shell structures should not be larger than 512 bytes
                    stream.Read(fileGroupDescriptor, 0, 512);
                    stream.Close();

                    //    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
                    //    public struct FILEGROUPDESCRIPTOR {
                    // offset    0 public uint cItems;
                    // offset    4     public FILEDESCRIPTOR[] fgd = new FILEDESCRIPTOR[1];
                    //    }

                    // FILEDESCRIPTOR has the following layout:
                    // offset    0     public uint dwFlags;
                    // offset    4     public Guid clsid;
                    // offset   20     public SIZEL sizel;
                    // offset   28     public POINTL pointl;
                    // offset   36     public uint dwFileAttributes;
                    // offset   40     public System.Runtime.InteropServices.ComTypes.FILETIME ftCreationTime;
                    // offset   48     public System.Runtime.InteropServices.ComTypes.FILETIME ftLastAccessTime;
                    // offset   56     public System.Runtime.InteropServices.ComTypes.FILETIME ftLastWriteTime;
                    // offset   64     public uint nFileSizeHigh;
                    // offset   68     public uint nFileSizeLow;
                    // offset   72     [MarshalAs (UnmanagedType.ByValTStr, SizeConst=260)]
                    //                   public string cFileName = null;

                    // now given the file name at offset 76
                    StringBuilder filenameBuilder = new StringBuilder();

                    // Each byte is taken as one character, which matches the ANSI descriptor
                    // layout; no bound check stops the scan at 512.
                    for (int i = 76; fileGroupDescriptor[i] != 0; i++)
                        filenameBuilder.Append((char)fileGroupDescriptor[i]);

                    // ensure that the filename ends with '.url*'
                    if (!filenameBuilder.ToString(filenameBuilder.Length - 4, 4).Equals(".url"))
                        throw new ElredorSystemException("filename does not end in '.url'");
                    filename = filenameBuilder.ToString(0, filenameBuilder.Length - 4);
                }
                catch { }
            }
            if (string.IsNullOrEmpty(filename))
                filename = url;

            return new ElredorNavigatorEntryMeta(filename, url, null, ElredorNavigatorEntryType.Url);
        }
    }
}
