using Weltador.Application.Br.ExcelInterface;

namespace Weltador.Application.Br.Core.Operations
{
   /// <summary>
   /// Workbook-level steps the report loader runs on the Excel workbook and application it exposes.
   /// </summary>
   public interface IReportLoaderOperations
   {
      IExcelWorkbook Workbook { get; }
      IExcelApplication Application { get; }

      /// <summary>
      /// Sets up context for the load; other members may depend on it.
      /// </summary>
      void InitContext();
      /// <summary>
      /// Constructs a DataSetDefinition for this workbook. I.e. the MetaData.
      /// </summary>
      /// <returns> true if successful, false otherwise.</returns>
      bool ConstructDsrd();
      /// <summary>
      /// Do post processing on static sheets, like make logos readonly in datapoints etc.
      /// </summary>
      void PostProcessFixedSheets();
      /// <summary>
      /// Counterpart to PostProcessFixedSheets, for the fixed sheets before processing.
      /// </summary>
      void PreProcessFixedSheets();
   }
}
