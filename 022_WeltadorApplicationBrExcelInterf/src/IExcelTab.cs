using Weltador.Application.Br.ExcelInterface.Enumerations;

namespace Weltador.Application.Br.ExcelInterface
{
   /// <summary>
   /// Excel Tab interface
   /// </summary>
   public interface IExcelTab : IExcelBase
   {
       /// <summary>
       /// Tab colour; write-only.
       /// </summary>
       Color Color { set; }
   }
}
