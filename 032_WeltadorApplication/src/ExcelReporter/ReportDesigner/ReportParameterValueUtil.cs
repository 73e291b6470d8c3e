/*
 * Declares an empty public class with no members.
 */
namespace Weltador.Application.ExcelReporter.ReportDesigner
{
    public class ReportParameterValueUtil
    {
    }
}
