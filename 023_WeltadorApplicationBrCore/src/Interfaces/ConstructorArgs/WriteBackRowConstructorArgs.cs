/*
 * IConstructorArgs wrapping one IWriteBackDataSet, assigned by the constructor and settable later.
 */
using Weltador.Application.Br.Core.DesignModel.Interfaces;

namespace Weltador.Application.Br.Core.Interfaces.ConstructorArgs
{
    public class WriteBackRowConstructorArgs:IConstructorArgs
    {
        public IWriteBackDataSet DataSet { get; set; }

        public WriteBackRowConstructorArgs(IWriteBackDataSet dataSet)
        {
            DataSet = dataSet;
        }
    }
}
