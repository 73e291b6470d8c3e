/*
 * Holds four string settings that describe a control. Each one is a plain settable property, and
 * the constructor leaves them all null.
 */
using Weltador.Elredor.Core;

namespace Weltador.Elredor.Explorer.Interfaces
{
    public class ElredorControlInfo
    {
        public string Column { get; set; }
        public string LovReference { get; set; }
        public string EnumMethod { get; set; }
        public string Flags { get; set; }

        public ElredorControlInfo()
        {

        }
    }
}
