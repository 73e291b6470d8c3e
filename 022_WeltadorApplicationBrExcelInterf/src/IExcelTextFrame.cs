namespace Weltador.Application.Br.ExcelInterface
{
   /// <summary>
   /// Excel Text Frame interface
   /// </summary>
   public interface IExcelTextFrame : IExcelBase
   {
      /// <summary>
      /// Lets the shape size itself to its text.
      /// </summary>
      bool AutoSize { get; set; }
   }
}
