using System.Drawing;
using System.Windows.Forms;

namespace Weltador.Application.ExcelReporter
{
    /// <summary>
    /// Turns a .NET image into the OLE picture that Office command bar buttons show.
    /// </summary>
    internal class ImageToPictureConverter : AxHost
    {
        private ImageToPictureConverter() : base(string.Empty)
        {
        }

        public static stdole.IPictureDisp Convert(Image image)
        {
            return (stdole.IPictureDisp)GetIPictureDispFromPicture(image);
        }
    }
}
