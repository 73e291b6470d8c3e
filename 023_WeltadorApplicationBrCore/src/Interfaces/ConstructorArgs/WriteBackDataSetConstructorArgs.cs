/*
 * IConstructorArgs wrapping one IWriteBackGroup, assigned by the constructor and settable later.
 */
using Weltador.Application.Br.Core.DesignModel.Interfaces;

namespace Weltador.Application.Br.Core.Interfaces.ConstructorArgs
{
    public class WriteBackDataSetConstructorArgs: IConstructorArgs
    {
        public IWriteBackGroup Group { get; set; }

        public WriteBackDataSetConstructorArgs(IWriteBackGroup group)
        {
            Group = group;
        }
    }
}
