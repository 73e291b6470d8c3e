/*
 * Declares a report section: its design definition and a position calculated from an offset.
 */
namespace Weltador.Application.Br.Core.DesignModel.Interfaces
{
    public interface IReportSection
    {
        IDesignSection Definition { get; }

        int CalcPosition(int offset);
    }
}
