/*
 * IConstructorArgs holding a row and a column index, both settable after construction.
 */
namespace Weltador.Application.Br.Core.Interfaces.ConstructorArgs
{
    public class CellRefConstructorArgs: IConstructorArgs
    {
        public CellRefConstructorArgs(int rowIndex, int colIndex)
        {
            RowIndex = rowIndex;
            ColIndex = colIndex;
        }
        public int RowIndex { get; set; }

        public int ColIndex { get; set; }
    }
}
