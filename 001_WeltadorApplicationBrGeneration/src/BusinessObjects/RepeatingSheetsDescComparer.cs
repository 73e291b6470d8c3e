/*
 * Compares like the ascending comparer with the arguments swapped, so sheets sort by
 * RepeatingValue from highest to lowest.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;

namespace Weltador.Application.Br.Generation.BusinessObjects
{
	public class RepeatingSheetsDescComparer : IComparer<IReportSheet>
	{
		
		int IComparer<IReportSheet>.Compare(IReportSheet x, IReportSheet y)
		{
			Comparer comparer = new Comparer(CultureInfo.InvariantCulture);
			return comparer.Compare(y.RepeatingValue, x.RepeatingValue);
		}
	}
}
