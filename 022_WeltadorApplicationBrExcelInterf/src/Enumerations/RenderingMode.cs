namespace Weltador.Application.Br.ExcelInterface.Enumerations
{
   /// <summary>
   /// Selects how output is produced: OOXML writes the file format, VSTO drives the running
   /// program. Callers name the same two modes in other words: the file-based server side
   /// (OpenXML, Server, IPAP, Buffer, RenderingModeDefault) and the Excel-hosted client side
   /// (Client, CopySource, Both, RenderingModeShapesAPI).
   /// </summary>
   public enum RenderingMode
   {
      OOXML = 0,
      VSTO = 1,

      OpenXML = OOXML,
      Server = OOXML,
      IPAP = OOXML,
      Buffer = OOXML,
      RenderingModeDefault = OOXML,
      Client = VSTO,
      CopySource = VSTO,
      Both = VSTO,
      RenderingModeShapesAPI = VSTO,
   }
}
