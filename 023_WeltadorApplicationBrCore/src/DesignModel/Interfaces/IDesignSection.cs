/*
 * Contract for a sheet section spanning FirstLine to LastLine at a Level, with a parent id, a
 * recalculation step and a position offset.
 */
namespace Weltador.Application.Br.Core.DesignModel.Interfaces
{
    public interface IDesignSection
    {
        int FirstLine { get; set; }
        int LastLine { get; set; }
        int Level { get; set; }
        int Id { get; }
        void Calc();
        DesignElements.IReportSheet ReportSheet { get; }
        int ParentId { get; set; }
        int CalcOffset(int position);
    }
}
