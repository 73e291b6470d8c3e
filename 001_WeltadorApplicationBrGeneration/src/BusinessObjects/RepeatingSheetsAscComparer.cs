/*
 * Orders report sheets ascending by RepeatingValue using the non-generic Comparer with invariant
 * culture; the values must be mutually comparable.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;

namespace Weltador.Application.Br.Generation.BusinessObjects
{
	public class RepeatingSheetsAscComparer : IComparer<IReportSheet>
	{
        int IComparer<IReportSheet>.Compare(IReportSheet x, IReportSheet y)
        {
            Comparer comparer = new Comparer(CultureInfo.InvariantCulture);
            return comparer.Compare(x.RepeatingValue, y.RepeatingValue);
        }
    }
}
