using System;
using System.ComponentModel;

namespace Weltador.Elredor.Data
{
	
	/// <summary>
	/// This class is used to map row and column change events in rows and tables to 
   /// events of ListChanged type for data binding to Windows Forms controls.
   /// 
   /// You connect to a table or individual row by setting those object
   /// properties.  When a Data object fires an unambigous RowChange event-
   /// that means that the RowChange is from an attached table or row, then
   /// the ListChanged event in this class is fired.
 	/// </summary>
	public class ElredorEventDispatcher
	{
		private ElredorDataRow row;
		private ElredorDataTable table;

		private ChildDataEventHandler rowEventHandler;
		private ChildDataEventHandler tableEventHandler;
		private ChildDataEventHandler rowCollectionEventHandler;

		public ElredorEventDispatcher()
		{
			rowEventHandler = new ChildDataEventHandler(HandleRowEvent);
			tableEventHandler = new ChildDataEventHandler(HandleTableEvent);
			rowCollectionEventHandler = new ChildDataEventHandler(HandleRowCollectionEvent);
		}

		/// <summary>
		/// Occurs after Row.RowChange and Table.RowChange events have been generated.  
		/// This ListChanged event of this class is unique in that it will only occur when
		/// the RowChange event originates from inside this row or table.  In other 
		/// words, child events are filtered out so they don't cause additional 
		/// ListChanged events here.
		/// </summary>
		public event ElredorDataPathEventHandler ColumnChanged;

		/// <summary>
		/// occurs because of Reset, Insertion, or Deletion events - not column changed events
		/// </summary>
		public event ListChangedEventHandler ListChanged;

		/// <summary>
		/// occurs after the server-supplied values have been unmarshalled into a row
		/// </summary>
		public event ElredorDataPathEventHandler RowRefresh;

		/// <summary>
		/// occurs after Insert event in the server
		/// </summary>
		public event ListChangedEventHandler InsertComplete;

		/// <summary>
		/// occurs after EndEdit event in server
		/// </summary>
		public event ElredorDataPathEventHandler EndEdit;
      
		/// <summary>
		/// Gets the row that provides the main data dispatching for this object.
		/// </summary>
		public ElredorDataRow Row
		{
			get
			{
				return row;
			}
			set
			{
				// Unsubscribe must run before the field changes so the handlers are removed from
				// the old row, not the new one.
				Unsubscribe();
				row = value;                    
				Subscribe();
			}
		}
      
      /// <summary>
		/// Gets the table associated with this object.      
      /// </summary>
		public ElredorDataTable Table
		{
			get
			{
				return table;
			}
			set
			{
				// Same order as Row: detach from the old table and its row collection before
				// attaching to the new one.
				Unsubscribe();
				table = value;
				Subscribe();
			}
		}

	
		/// <summary>
		/// Handlers are stored in fields so the same delegate instances are removed later; a fresh
		/// delegate would still remove by equality, but the shared instance keeps add and remove
		/// paired.
		/// </summary>
		private void Subscribe()
		{
			if(row != null)
			{
				row.ChildEvent += rowEventHandler;
			}
			if (table != null)
			{
				table.ChildEvent += tableEventHandler;
				table.Rows.ChildEvent += rowCollectionEventHandler;            
			}
		}

		private void Unsubscribe()
		{
			if(row != null)
			{
				row.ChildEvent -= rowEventHandler;
			}
			if (table != null)
			{
				table.ChildEvent -= tableEventHandler;
				table.Rows.ChildEvent -= rowCollectionEventHandler;
			}
		}

		/// <summary>
		/// Handles RowChange events from the table.
		/// </summary>
		private void HandleTableEvent(Object sender, ChildDataEventArgs e)
		{               
			// Column changes count only when the changed row is directly in this table; changes in
			// nested child rows are filtered out.
			if ((e.EventType == ChildEventType.ColumnChanged) &&
				(table.Rows.IndexOf(e.RowPath[e.RowPath.Length-1]) != -1))
			{
				OnColumnChanged(e);
			}
			else if(e.EventType == ChildEventType.UnmarshalComplete)
			{
				// A null RowPath means the whole table was unmarshalled, so bound lists get a full
				// Reset; otherwise only the one row is refreshed.
				if(e.RowPath == null)
				{
					OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
				}
				else
				{
					OnRowRefresh(e);
				}
			}
			else if((e.EventType == ChildEventType.RowAdded) &&
				    (!table.UnMarshalling) &&
				    (e.RowPath == null))
			{
				OnInsertComplete(new ListChangedEventArgs(ListChangedType.ItemAdded,(int)e.Info));
			}			
			else if((e.EventType == ChildEventType.RowRemoved)&&
					(e.RowPath == null))
			{				
				// Info for a removal is expected as an object array with the row at index 0 and
				// its former index at index 1.
				object[] info = (object[])e.Info;
				OnListChanged(new ElredorListChangedEventArgs(ListChangedType.ItemDeleted,(int)info[1],(ElredorDataRow)info[0]));
			}
			else if(e.EventType == ChildEventType.EndEdit)
			{
				OnEndEdit(e);
			}
			
		}

		/// <summary>
		/// Handles RowCollectionChanged events
		/// </summary>
		private void HandleRowCollectionEvent(Object sender, ChildDataEventArgs e)
		{				
			// Clears during unmarshalling are suppressed; the UnmarshalComplete Reset covers them
			// instead.
			if(!table.UnMarshalling)
			{
				switch(e.EventType)
				{						
					case ChildEventType.ClearComplete:
						OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
						break;								
				}								
			}
		}

		/// <summary>
		/// Handles RowChange events.
		/// </summary>
		private void HandleRowEvent(Object sender, ChildDataEventArgs e)
		{					
			// Reference equality with the attached row filters out column changes raised by child
			// rows.
			if ((e.EventType == ChildEventType.ColumnChanged) && 
				(e.RowPath[e.RowPath.Length-1] == row))		
			{
				OnColumnChanged(e);
			}
			else if (e.EventType == ChildEventType.UnmarshalComplete)
			{
				OnRowRefresh(e);
			}			
		}

		/// <summary>
		/// For a ChildPath such as "ORDER/LINES/QTY" this returns "QTY", the changed column name.
		/// </summary>
		private string LastPathPiece(ChildDataEventArgs e)
		{
			string path = e.ChildPath;
			string[] array = path.Split('/');
			return array[array.Length-1];
		}

		private void OnColumnChanged(ChildDataEventArgs e)
		{			
			if (ColumnChanged != null)
			{           
				string changedColumn = LastPathPiece(e);            
				ColumnChanged(this, new ElredorDataPathEventArgs(changedColumn,new ElredorDataRow[] {e.RowPath[e.RowPath.Length-1]}));
			}            
		}

		private void OnInsertComplete(ListChangedEventArgs e)
		{
			if (InsertComplete != null)
			{         
				InsertComplete(this,e);							
			}         
		}

		private void OnListChanged(ListChangedEventArgs e)
		{
			if (ListChanged != null)
			{         
				ListChanged(this,e);							
			}         
		}
      
		private void OnRowRefresh(ChildDataEventArgs e)
		{
			if (RowRefresh != null)
			{
				RowRefresh(this,new ElredorDataPathEventArgs(null,new ElredorDataRow[] {e.RowPath[e.RowPath.Length-1]}));					
			}
		}

		private void OnEndEdit(ElredorDataPathEventArgs e)
		{
			if (EndEdit != null)
			{
				EndEdit(this,e);					
			}
		}        
	}
}
