/*
 * Slicer scope: the whole report book or a single report sheet.
 */
namespace Weltador.Application.Br.Core.Enumerations
{
	public enum SlicerMode
	{
		ReportBook,
		ReportSheet
	}
}
