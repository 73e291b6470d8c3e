/*
 * Exposes an image resource name as a settable string, plus a method that returns the
 * corresponding Image.
 */
using System.Drawing;

namespace Weltador.Elredor.Windows.Forms.Interfaces
{
   //===============================================================
   // IElredorImageResource
   //===============================================================
   public interface IElredorImageResource
   {
      string ImageResource { get; set; }

      Image GetResource();
   }
}
