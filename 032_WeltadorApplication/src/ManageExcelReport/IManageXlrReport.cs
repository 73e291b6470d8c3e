namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// Declares methods of an instance accessible via a MANAGE_XLR_REPORT client activity context.
   /// </summary> 
   internal interface IManageXlrReport 
   {
		void AccessCheck();
	}
}
