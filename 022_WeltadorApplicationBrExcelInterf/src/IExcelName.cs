/*
 * One defined name: its plain and local names, its target in several forms, a worksheet-scope
 * flag, its local sheet name, and deletion.
 */
namespace Weltador.Application.Br.ExcelInterface
{
	/// <summary>
	/// Excel Name interface
	/// </summary>
	public interface IExcelName : IExcelBase
	{
		void Delete();

		string Name { get; }

		object RefersTo { get; }

		IExcelRange RefersToRange { get; }

		bool IsWorkSheetScope { get; }

		string LocalSheetName { get; set; }
		object RefersToLocal { get; set; }
		object RefersToR1C1Local { get; }
		string NameLocal { get; }
	}
}
