using System.Drawing;

namespace Weltador.Application.Br.Authenticator.Interactive.Properties
{
    /// <summary>
    /// The login dialog's splash pictures; the images are not in the code base, so each is a blank
    /// placeholder of the splash size.
    /// </summary>
    internal class Resources
    {
        internal static Bitmap Corporate_Layer_Connect_To => new Bitmap(345, 150);
        internal static Bitmap Corporate_Layer_Connect_To1 => new Bitmap(345, 150);
        internal static Bitmap Corporate_Layer_Connect_To2 => new Bitmap(345, 150);
        internal static Bitmap Corporate_Layer_Connect_To3 => new Bitmap(345, 150);
        internal static Bitmap Corporate_Layer_Connect_To4 => new Bitmap(345, 150);
    }
}
