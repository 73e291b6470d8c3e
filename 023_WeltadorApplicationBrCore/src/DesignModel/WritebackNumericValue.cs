namespace Weltador.Application.Br.Core.DesignModel
{
	/// <summary>
	/// A representation of the writeback holding the DbValueO which is the WELTADOR-dbvalue used in dialogs and model views. The DbValueR holds the original value received
	/// from the received. This. when used for reports, enables us the usage of the writeback-values in the correct format in ledger/report or database. Originally the
	/// DbValueO and DbValueR are equal but may differ if the NumericSignWriteback/NumericSignReport differ.
	/// </summary>
	public class WritebackNumericValue
	{
		private double writebackDisplyValue;
		private bool swapNumericSignReport;
		public bool SwapNumericSignWriteback { get; private set; }

		public double DbValue { get; set; }

		public double WritebackDisplayValue {
			get { return this.SwapNumericSignWriteback ? this.DbValue * -1 : this.DbValue; }
			set { 
				writebackDisplyValue = value;
				// DbValue follows every display assignment, so the stored value always carries the
				// write-back sign. With the swap on, setting 25 stores -25.
				this.DbValue = this.SwapNumericSignWriteback ? value * -1 : value;
			}
		}

		public double ReportDisplayValue {
			// Report and write-back views are each derived from DbValue with their own flag; with
			// report swap off and write-back swap on, DbValue 10 reads 10 here and -10 as the
			// write-back value.
			get { return this.swapNumericSignReport ? this.DbValue * -1 : this.DbValue; }
			set {
				this.DbValue = this.swapNumericSignReport ? value * -1 : value;
			}
		}

		public WritebackNumericValue(double value, bool swapNumericSignReport, bool swapNumericSignWriteback, bool isDbValue)
		{
			this.SwapNumericSignWriteback = swapNumericSignWriteback;
			this.swapNumericSignReport = swapNumericSignReport;
			// isDbValue says whether value is already the stored value or a report display value
			// that needs the report sign applied first.
			if (isDbValue)
			{
				this.DbValue = value;

				// The setter recomputes DbValue from this, which gives the same DbValue back,
				// since flipping twice restores it.
				this.WritebackDisplayValue = this.SwapNumericSignWriteback ? this.DbValue * -1 : this.DbValue;
			}
			else
			{
				this.DbValue = this.swapNumericSignReport ? value * -1 : value;
				this.WritebackDisplayValue = this.SwapNumericSignWriteback ? this.DbValue * -1 : this.DbValue;
			}
		}

		public override string ToString()
		{
			return WritebackDisplayValue.ToString();
		}

		public override bool Equals(object obj)
		{
			
			if(obj is WritebackNumericValue) {
				// Equality and the hash both use only DbValue.
				return this.DbValue.Equals(((WritebackNumericValue)obj).DbValue);
			}
			return base.Equals(obj);
		}

		public override int GetHashCode()
		{
			return this.DbValue.GetHashCode();
		}
	}
}
