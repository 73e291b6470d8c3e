/*
 * Has a single Parse method that returns results as an untyped ArrayList.
 */
using System.Collections;

namespace Weltador.Application.Br.Core.DesignModel.Interfaces
{
    public interface IExcelParser
    {
        ArrayList Parse();
    }
}
