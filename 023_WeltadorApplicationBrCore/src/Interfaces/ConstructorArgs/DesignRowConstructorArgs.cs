/*
 * IConstructorArgs bundling a design row's id, its source row, its parent section, start and stop
 * positions, and a sheet repeater flag.
 */
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;

namespace Weltador.Application.Br.Core.Interfaces.ConstructorArgs
{
    public class DesignRowConstructorArgs : IConstructorArgs
    {
        public IDesignSectionRoot Parent { get; set; }

        public IDesignRow Source { get; set; }

        public int Id { get; set; }

        public int Start { get; set; }

        public int Stop { get; set; }
        public bool SheetRepeaters { get; set; }

        /// <summary>
        /// Argument order differs from property order: sheetRepeaters comes before stop, so the two
        /// int positions are not adjacent.
        /// </summary>
        public DesignRowConstructorArgs(int id,IDesignRow source, IDesignSectionRoot parent, int start, bool sheetRepeaters, int stop)
        {
            Id = id;
            Source = source;
            Parent = parent;
            Start = start;
            Stop = stop;
            SheetRepeaters = sheetRepeaters;
        }
    }
}
