using System;
using System.ComponentModel;
using Weltador.Elredor.Data;

namespace Weltador.Elredor.Explorer.Interfaces
{
	/// <summary>
	/// Used in data record notification events (e.g. state changed, refreshed).
	/// </summary>
	public class ElredorDataRecordNotificationEventArgs : System.EventArgs
	{
		private ElredorDataRowState oldState = ElredorDataRowState.Unchanged;
		private ElredorDataRowState newState = ElredorDataRowState.Unchanged;

		/// <summary>
		/// Initializes an instance of Weltador.Elredor.Explorer.Interfaces.ElredorDataRecordNotificationEventArgs with the specified data record.
		/// </summary>
		public ElredorDataRecordNotificationEventArgs(ElredorDataRow record)
		{
			this.Record = record;
		}

		/// <summary>
		/// Initializes an instance of Weltador.Elredor.Explorer.Interfaces.ElredorDataRecordNotificationEventArgs with the specified state change event arguments.
		/// </summary>
		public ElredorDataRecordNotificationEventArgs(ElredorRowStateChangedEventArgs e)
		{
			// Built from a state change alone, Record stays null. ToString handles that case.
			this.oldState = e.OldState;
			this.newState = e.NewState;
		}

		/// <summary>
		/// Initializes an instance of Weltador.Elredor.Explorer.Interfaces.ElredorDataRecordNotificationEventArgs with the specified data record and state change event arguments.
		/// </summary>
		public ElredorDataRecordNotificationEventArgs(ElredorDataRow record, ElredorRowStateChangedEventArgs e) : this(record)
		{
			this.oldState = e.OldState;
			this.newState = e.NewState;
		}

		/// <summary>
		/// Passes a null shim.
		/// </summary>
		public ElredorDataRecordNotificationEventArgs(ElredorDataRow record, bool notifyDataRecordChanged) : this (record, notifyDataRecordChanged, null)	{}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public ElredorDataRecordNotificationEventArgs(ElredorDataRow record, bool notifyDataRecordChanged, IElredorDataRecordShim dataRecordShim) : this (record)
		{
			// Only these two constructors set the flag. Every other path leaves it false.
			this.NotifyDataRecordChanged = notifyDataRecordChanged;
			this.DataRecordShim = dataRecordShim;
		}

		public ElredorDataRow Record { get; private set; }

		public ElredorDataRowState OldRowState
		{
			get { return this.oldState; }
		}

		public ElredorDataRowState NewRowState
		{
			get { return this.newState; }
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool NotifyDataRecordChanged { get; private set; }

		[EditorBrowsable(EditorBrowsableState.Never)]
		public IElredorDataRecordShim DataRecordShim { get; private set; }

		public override string ToString()
		{
			// Guards against a null Record, which the state-change-only constructor leaves null.
			string recordKey = this.Record == null ? "(null)" : this.Record.FormatPrimaryKey();

			return string.Format("[Record Key={0}] [New Record State={1}] [Prev Record State={2}] " +
				"[NotifyDataRecordChanged={3}]", recordKey, this.newState.ToString(), this.oldState.ToString(),
				this.NotifyDataRecordChanged.ToString());
		}
	}

}
