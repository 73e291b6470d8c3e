using Weltador.Elredor.Data;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// Declares methods of an instance accessible via a BROWSE_SYSTEM_PARAMETERS client activity context.
   /// </summary> 
   internal interface IBrowseSystemParameters 
   {
      XlrSystemParameter GetXlrSystemParameter(XlrSystemParameter xlrSystemParameter);
      XlrSystemParameter PopulateXlrSystemParameter(XlrSystemParameter xlrSystemParameter);
      /// <summary>
      /// This overload returns a new table; the next one fills the destination passed in.
      /// </summary>
      XlrSystemParameterTable QueryXlrSystemParameter(XlrSystemParameter condition, ElredorQueryOptions options);
      void QueryXlrSystemParameter(XlrSystemParameter condition, ElredorQueryOptions options, XlrSystemParameterTable destination);
   }
}
