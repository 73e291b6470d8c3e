namespace Weltador.Application.Br.ExcelInterface.Enumerations
{
   /// <summary>
   /// Selects how output is produced: OOXML writes the file format, VSTO drives the running
   /// program.
   /// </summary>
   public enum RenderingMode
   {
      OOXML = 0,
      VSTO = 1,
   }
}
