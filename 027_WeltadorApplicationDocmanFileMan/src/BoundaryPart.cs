/*
 * Holds a multipart boundary line as ASCII bytes, so Length equals the string's character count
 * and Write copies those bytes unchanged.
 */
namespace Weltador.Application.Docman.FileManagement
{
   internal class BoundaryPart : IPart
   {
      private byte[] content;

      public BoundaryPart(string boundaryDelimiter)
      {
         this.content = System.Text.Encoding.ASCII.GetBytes(boundaryDelimiter);
      }

      public long Length
      {
         get
         {
            return content.Length;
         }
      }

      public void Write(System.IO.Stream stream)
      {
         stream.Write(content, 0, content.Length);
      }
   }
}
