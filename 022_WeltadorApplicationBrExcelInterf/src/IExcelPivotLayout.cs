namespace Weltador.Application.Br.ExcelInterface
{
   /// <summary>
   /// Excel PivotLayout interface
   /// </summary>
   public interface IExcelPivotLayout : IExcelBase
   {
       /// <summary>
       /// The pivot table behind a pivot chart.
       /// </summary>
       IExcelPivotTable PivotTable { get; }
   }
}
