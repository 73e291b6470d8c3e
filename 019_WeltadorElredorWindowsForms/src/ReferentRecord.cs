/*
 * ReferentRecord pairs the text shown for a referent with its validity state and its data row.
 * ReferentRecordCollection treats display text as the key: Add and AddRange skip a record whose
 * text is already present, Find matches text exactly and FindStartsWith matches a prefix. Insert
 * and the indexer setter do not check for duplicates. The cast to a row collection keeps only
 * Valid records, while the cast to strings keeps all of them. IsEqual and ToString work on state
 * and display text, never on rows.
 */
using System;
using System.Collections.Specialized;
using Weltador.Elredor.Data;

namespace Weltador.Elredor.Windows.Forms
{
	/// <summary>
	/// ReferentRecord holds informaton of a referent. A referent is a dereferenced 
	/// value from a referring value. Eg: Dereference a CustomerNo by looking up the
	/// corresponding CustomerName.
	/// </summary>
	internal class ReferentRecord
	{
		internal ReferentRecord(string displayName, ValidState state, ElredorDataRow dataRow)
		{
			this.displayName = displayName;
			this.state = state;
			this.dataRow = dataRow;
		}

		#region Properites

		internal string DisplayName
		{
			get
			{
				return displayName;
			}
			set
			{
				displayName = value;
			}
		}

		internal ValidState State
		{
			get
			{
				return state;
			}
			set
			{
				state = value;
			}
		}

		internal ElredorDataRow DataRow
		{
			get
			{
				return dataRow;
			}
			set
			{
				dataRow = value;
			}
		}
		#endregion

		#region Methods

		/// <summary>
		/// Builds a new record from the same three values, so changing the copy's DisplayName or
		/// State leaves the source unchanged.
		/// </summary>
		internal object Clone()
		{
			return new ReferentRecord(this.DisplayName, this.State, this.DataRow);
		}

		public override string ToString()
		{
			return displayName;
		}

		#endregion

		private ElredorDataRow dataRow;
		/// <summary>
		/// The only constructor overwrites these starting values.
		/// </summary>
		private string displayName = "";
		private ValidState state = ValidState.Invalid;
	}

	internal class ReferentRecordCollection : System.Collections.CollectionBase
	{
		internal ReferentRecordCollection()
		{}

		/// <summary>
		/// Rows that format to the same text collapse into the first one, because Add drops
		/// duplicates; two rows both shown as "Smith" give one record.
		/// </summary>
		internal ReferentRecordCollection(ElredorDataRowCollection dataRows, string formatString)
		{
			foreach (ElredorDataRow row in dataRows)
				Add(new ReferentRecord(row.Format(formatString), ValidState.Valid, row));
		}

		#region Cloning
		public virtual object Clone()
		{
			ReferentRecordCollection recordCollection = new ReferentRecordCollection();
			for (int i=0; i<this.Count; i++)
			{
				ReferentRecord sourceRecord = this[i];
				recordCollection.Add((ReferentRecord)sourceRecord.Clone());
			}
			return recordCollection;
		}

		#endregion

		#region Cast oprators

		static public explicit operator ElredorDataRowCollection(ReferentRecordCollection referentRecords) 
		{
			// Takes the Rows of a new, empty table, and skips Invalid records, so the count can be
			// lower than the collection's.
			ElredorDataRowCollection dataRows = new ElredorDataTable().Rows;
			for (int i=0; i<referentRecords.Count; i++)
			{
				ReferentRecord record = referentRecords[i];
				if (record.State == ValidState.Valid)
					dataRows.Add(record.DataRow);
			}
			return dataRows;
		}

		/// <summary>
		/// Unlike the row cast, this includes Invalid records.
		/// </summary>
		static public explicit operator StringCollection(ReferentRecordCollection referentRecords) 
		{
			StringCollection dataStrs = new StringCollection();
			for (int i=0; i<referentRecords.Count; i++)
			{
				ReferentRecord record = referentRecords[i];
					dataStrs.Add(record.DisplayName);
			}
			return dataStrs;
		}

		#endregion

		/// <summary>
		/// False when either argument is null or not a collection. Records are compared in order by
		/// state and display text; rows are not compared.
		/// </summary>
		public static bool IsEqual(Object obj1, Object obj2)
		{
			ReferentRecordCollection referentRecords1 = obj1 as ReferentRecordCollection;
			ReferentRecordCollection referentRecords2 = obj2 as ReferentRecordCollection;
			if (referentRecords1 == null || referentRecords2 == null)
				return false;
			if (referentRecords1.Count != referentRecords2.Count)
				return false;
			for (int i=0; i<referentRecords1.Count; i++)
			{
				if (referentRecords1[i].State != referentRecords2[i].State || referentRecords1[i].DisplayName != referentRecords2[i].DisplayName)
					return false;
			}
			return true;
		}

		internal ReferentRecord this[int index]
		{
			get
			{
				return (ReferentRecord)this.List[index];
			}
			set
			{
				this.List[index] = value;
			}
		}

		/// <summary>
		/// A duplicate display text is dropped without any signal to the caller.
		/// </summary>
		internal void Add(ReferentRecord record)
		{
			if (!this.Contains(record.DisplayName))
				this.List.Add(record);
		}

		internal void AddRange(ReferentRecord[] records)
		{
			for (int i=0; i<records.Length; i++)
			{
				ReferentRecord record = records[i];
				if (!this.Contains(record.DisplayName))
					this.List.Add(record);
			}
		}

		internal void Remove(int index)
		{
			List.RemoveAt(index);
		}

		internal int IndexOf(ReferentRecord record)
		{
			return List.IndexOf(record);
		}

		internal void Insert(int index, ReferentRecord record)
		{
			List.Insert(index, record);
		}

		/// <summary>
		/// Exact, case-sensitive match; the first matching record is returned.
		/// </summary>
		internal ReferentRecord Find(string displayStr)
		{
			for (int i=0; i<this.Count; i++)
				if (displayStr.Equals(this[i].DisplayName))
					return this[i];
			return null;
		}

		/// <summary>
		/// An empty prefix matches the first record; null is returned when nothing matches.
		/// </summary>
		internal ReferentRecord FindStartsWith(string displayStr)
		{
			for (int i=0; i<this.Count; i++)
				if (this[i].DisplayName.StartsWith(displayStr))
					return this[i];
			return null;
		}

		internal bool Contains(string displayStr)
		{
			ReferentRecord index = this.Find(displayStr);
			if (index != null)
				return true;
			else return false;
		}

		/// <summary>
		/// Every Valid name is followed by ";". Example: Valid "A", Invalid "B", Valid "C" gives
		/// "A;C;", and an empty or all-Invalid collection gives "".
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder output = new System.Text.StringBuilder();
			for (int i=0; i<this.Count; i++)
			{
				ReferentRecord record = this[i];
				if (record.State == ValidState.Valid)
				{
					output.Append(record.ToString());
					output.Append(";");
				}
			}
			return output.ToString();
		}
	}
}
