namespace Weltador.Application.Br.ExcelInterface
{
   /// <summary>
   /// Excel Style interface
   /// </summary>
   public interface IExcelStyle : IExcelBase
   {
      /// <summary>
      /// Name of the cell style.
      /// </summary>
      string Name { get; }
   }
}
