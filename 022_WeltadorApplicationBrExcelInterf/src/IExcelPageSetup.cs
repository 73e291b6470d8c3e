namespace Weltador.Application.Br.ExcelInterface
{
   /// <summary>
   /// Excel Page Setup interface
   /// </summary>
   public interface IExcelPageSetup : IExcelBase
   {
      /// <summary>
      /// Range addresses in A1 form; the title values select rows or columns to repeat on each
      /// page.
      /// </summary>
      string PrintArea { get; set; }
      string PrintTitleColumns { get; set; }
      string PrintTitleRows { get; set; }
   }
}
