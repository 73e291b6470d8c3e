/*
 * Event data that carries one condition row, fixed at construction and read through Condition.
 */
using System;
using Weltador.Elredor.Data;

namespace Weltador.Elredor.Windows.Forms
{

	public class ElredorLovConditionEventArgs : System.EventArgs
	{
		private ElredorDataRow condition;

		public ElredorLovConditionEventArgs (ElredorDataRow condition)
		{
			this.condition = condition;
		}

		public ElredorDataRow Condition
		{
			get
            { return condition; }
		}
	}
}
