/*
 * Adds a pivot name and a pivot-source-start flag to a display item; both are plain settable
 * values with no logic attached.
 */
using System.Collections;

namespace Weltador.Application.Br.Generation.BusinessObjects
{
	public class PivotDisplayItem : DisplayItem
	{
		private string mPivotName;
		private bool mPivotSourceStart;

		public PivotDisplayItem(ArrayList segments, bool visible)
		  : base(segments, visible)
		{
		}

		public string PivotName
		{
			get => mPivotName;
			set => mPivotName = value;
		}

		public bool PivotSourceStart
		{
			get => mPivotSourceStart;
			set => mPivotSourceStart = value;
		}
	}
}
