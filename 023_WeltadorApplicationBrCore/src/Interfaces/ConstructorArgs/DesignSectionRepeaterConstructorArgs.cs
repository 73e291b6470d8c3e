/*
 * IConstructorArgs holding start and stop values that only the constructor can set.
 */
namespace Weltador.Application.Br.Core.Interfaces.ConstructorArgs
{
    public class DesignSectionRepeaterConstructorArgs: IConstructorArgs
    {
        public int Start { get; private set; }
        public int Stop { get; private set; }

        public DesignSectionRepeaterConstructorArgs(int start, int stop)
        {
            Start = start;
            Stop = stop;
        }
    }
}
