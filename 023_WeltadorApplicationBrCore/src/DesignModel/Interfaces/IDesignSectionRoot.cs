/*
 * Contract for the root of a sheet design: its design rows and repeaters, lookups of a row or
 * section by range or position, counts of rows inside a range, and Calc and OrderDesignRows, which
 * return nothing and a bool.
 */
using System.Collections.Generic;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;

namespace Weltador.Application.Br.Core.DesignModel.Interfaces
{
    public interface IDesignSectionRoot
    {
        List<IDesignRow> DesignRows { get; }
        IDesignRow FindDesignRowIn(int start, int stop);
        void Calc();
        List<IDesignSectionRepeater> Repeaters { get; }
        IDesignSection FindDesignSection(int pos);
        int DesignRowCount { get; }
        void Add(IDesignRow designRow);
        int DesignRowsInside(int start, int stop);
        int DesignRowsInsideSelectedRange(int start, int stop);
        bool OrderDesignRows();
    }
}
