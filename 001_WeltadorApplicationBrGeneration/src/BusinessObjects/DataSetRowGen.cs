/*
 * Wraps one result row as a private copy of its values, together with repeater ids, a manual-add
 * flag and current and previous writeback CRUD states. Clone snapshots the values once, and
 * IsDirty compares the live array, which callers reach and edit through DataRow, against that
 * snapshot.
 */
using System.Linq;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.Enumerations;

namespace Weltador.Application.Br.Generation.BusinessObjects
{
	public class DataSetRowGen : IDataSetRow
	{
		private int repeaterId = -1;
		private int parentRepeaterId = -1;
		private object[] dataRow;
		private bool manualyAddedRow;
        /// <summary>
        /// New rows start as Create unless the two-argument constructor passes another state.
        /// </summary>
        private WritebackRowCrud writebackRowCrud = WritebackRowCrud.Create;
        private WritebackRowCrud previousWritebackRowCrud = WritebackRowCrud.Na;

		/// <summary>
		/// Array.Copy is shallow: later changes to the caller's array do not reach this row, but
		/// reference-type cells still point to the same objects.
		/// </summary>
		public DataSetRowGen(object[] dataRowIn)
		{
			this.dataRow = new object[dataRowIn.Length];
			System.Array.Copy(dataRowIn, dataRow, dataRowIn.Length);
		}

        public DataSetRowGen(object[] dataRowIn, WritebackRowCrud crud)
        {
            this.dataRow = new object[dataRowIn.Length];
            System.Array.Copy(dataRowIn, dataRow, dataRowIn.Length);
            this.writebackRowCrud = crud;
        }

		public DataSetRowGen(object[] dataRowIn, bool manuallyAdded, int repeaterIdIn, int parentRepeaterIdIn)
		{
			this.dataRow = new object[dataRowIn.Length];
			System.Array.Copy(dataRowIn, dataRow, dataRowIn.Length);
			this.manualyAddedRow = manuallyAdded;
			this.repeaterId = repeaterIdIn;
			this.parentRepeaterId = parentRepeaterIdIn;
		}

		/// <summary>
		/// Takes the snapshot only when none exists, so repeated calls keep the first baseline;
		/// setting PreviousDataRow to null lets the next call take a new one.
		/// </summary>
		public void Clone()
		{
			if (previousDataRow == null)
			{
				previousDataRow = new object[dataRow.Length];
				System.Array.Copy(dataRow, previousDataRow, dataRow.Length);
			}
		}

        private bool IsChanged()
        {
            //If first time, no previous exists and there can be no change
            if (previousDataRow == null)
            {
                return false;
            }

            //If the previous row is empty, there will be no changes
            if (previousDataRow.Length == 0)
            {
                return false;
            }
			
            // SequenceEqual compares cell by cell with Equals, so a boxed 5 replaced by another
            // boxed 5 is no change.
            return !dataRow.SequenceEqual(previousDataRow);
        }

        public int RepeaterId
		{
			get
			{
				return this.repeaterId;
			}
		}

		public int ParentRepeaterId
		{
			get
			{
				return this.parentRepeaterId;
			}
		}

		public bool ManualyAddedRow
		{
			get
			{
				return this.manualyAddedRow;
			}
		}

		public object[] DataRow
		{
			get
			{
				return dataRow;
			}
		}
		
        private bool isDirty;
		private object[] previousDataRow;

		public object[] PreviousDataRow
		{
			get { return previousDataRow; }
			set { previousDataRow = value; }
		}

        public WritebackRowCrud PreviousWritebackRowCrud
        {
            get { return this.previousWritebackRowCrud; }
            set { this.previousWritebackRowCrud = value; }
        }

        public WritebackRowCrud WritebackRowCrud
        {
            get { return this.writebackRowCrud; }
            set { this.writebackRowCrud = value; }
        }

		public bool IsDirty
		{
			get
			{
                return this.IsChanged();
			}
		}
	}
}
