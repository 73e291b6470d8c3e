/*
 * Routes grid events by name. The base collection keeps a table from each event name to either a
 * plain delegate or a DelayedEventDispatcher, and the derived collection exposes one typed handler
 * property and one raise method per name. Handlers set before a dispatcher of the same name is
 * added move into it on insertion. They move back out when AddRange replaces the dispatchers, so
 * attached methods survive either order. Raising hands the arguments to the dispatcher when one
 * exists; otherwise the delegate is invoked directly with ctrl as sender.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Security.Principal;
using System.Collections.Generic;
using System.Reflection;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
	/// <summary>
	/// Represents a collection of delayed event objects.  For internal use only.  Do not use.
	/// </summary>
	public abstract class DelayedEventCollectionBase : System.Collections.CollectionBase
	{
		/// <summary>
		/// Sender passed to delegates that Raise invokes directly; it starts null.
		/// </summary>
		internal object ctrl = null;
		/// <summary>
		/// Each value is either a DelayedEventDispatcher or a Delegate; a name mapped to neither
		/// raises nothing.
		/// </summary>
		private Hashtable attachedEvents = new Hashtable(); //Used for storing the events and providing a way to return the attached methods

		/// <summary>
		/// Returns the Delayed Event object at the specified element index
		/// </summary>		
		public DelayedEventDispatcher this[int index]
		{
			get{ return (DelayedEventDispatcher)List[index]; }
		}
		/// <summary>
		/// Replaces the collection with the given delayed events
		/// </summary>
		/// <param name="events"></param>
		public void AddRange(DelayedEventDispatcher[] events)
		{
			// Before clearing, each old dispatcher still registered under its name is replaced in
			// the table by its own method, so the handler outlives the dispatcher. New dispatchers
			// take that method back through OnInsert. Clearing the list removes no names from the
			// table.
			foreach(object item in List)
			{
				DelayedEventDispatcher old = item as DelayedEventDispatcher;
				if(old!=null && ElredorString.HasValue(old.EventName) && attachedEvents[old.EventName]==old)
				{
					attachedEvents[old.EventName] = old.method;
				}
			}
			List.Clear();
			for(int i=0; i<events.Length; i++)
			{
				List.Add(events[i]);
			}
		}
		/// <summary>
		/// NOT FOR PUBLIC USE!  Returns an object collection of all supported events for the collection type.  Use this when creating views when working with events.
		/// </summary>
		/// <returns>An Object[]</returns>
		internal Object[] GetEventList()
		{
			// Reads by reflection the values of the private string instance fields declared on the
			// runtime type. For DelayedEventCollection these are the event name fields, so a new
			// private string field there adds an entry here.
			FieldInfo[] info = this.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance);
			ArrayList eventList = new ArrayList();
			foreach(FieldInfo fin in info)
			{		
				if(fin.IsPrivate && fin.FieldType.Equals(typeof(string)))
				{
					eventList.Add(fin.GetValue(this).ToString());
				}
			}
			return eventList.ToArray();
		}
		/// <summary>
		/// FOR INTERNAL USE!!! Sets the delegate method for a specific event.  Do not call directly.
		/// </summary>
		/// <param name="eventName">name of the event to set the method to</param>
		/// <param name="method">the target method to attach</param>
		protected void SetEventHandler(string eventName, Delegate method)
		{
			// With a dispatcher registered, the method is stored on it and the table entry stays
			// the dispatcher; otherwise the delegate itself becomes the entry. Passing null leaves
			// the name mapped to nothing, so Raise does nothing.
			DelayedEventDispatcher eventDisp = attachedEvents[eventName] as DelayedEventDispatcher;
			if(eventDisp!=null)
			{
				eventDisp.method = method;
			}
			else
			{
				attachedEvents[eventName] = method;
			}
		}
		/// <summary>
		/// For internal use only.  Returns a delegate method for the specified event name.
		/// </summary>
		/// <param name="eventName">The name of the event which you wish to retrieve the method for</param>
		/// <returns>System.Delegate</returns>
		protected Delegate GetEventHandler(string eventName)
		{
			// Reads through a dispatcher when one is registered; an entry of any other type gives
			// null.
			DelayedEventDispatcher eventDis = attachedEvents[eventName] as DelayedEventDispatcher;
			if(eventDis!=null)
			{                               
				return eventDis.method;
			}
			else if(attachedEvents[eventName] is Delegate)
			{
				return attachedEvents[eventName] as Delegate;
			}
			else
			{
				return null;
			}
		}	
		/// <summary>
		/// FOR INTERNAL USE!! This method triggers a specific delayed event to fire if it is set; otherwise, it falls back to firing directly.
		/// </summary>
		/// <param name="eventName">The name of the event to fire</param>
		/// <param name="eventArgs">An eventargs object</param>
		protected void Raise(string eventName, object eventArgs)
		{
			// The direct path uses DynamicInvoke, which checks argument types at run time, so the
			// handler must take two parameters accepting ctrl and eventArgs. Exceptions thrown by
			// the handler come back wrapped in TargetInvocationException.
			DelayedEventDispatcher eventDis = attachedEvents[eventName] as DelayedEventDispatcher;
			if(eventDis != null)
			{
				eventDis.Raise(eventArgs);
			}
			else
			{
				Delegate del = attachedEvents[eventName] as Delegate;
				if (del != null)
				{
					del.DynamicInvoke(new Object[] {ctrl, eventArgs});
				}
			}
		}

		protected override void OnInsert(int index, object value)
		{
			// Runs before the dispatcher enters the list. The dispatcher gets this collection as
			// owner, and a plain delegate already attached under its name becomes its method
			// before the dispatcher takes over the entry. A dispatcher without a name is listed
			// but never reached by Raise.
			base.OnInsert (index, value);
			DelayedEventDispatcher de = value as DelayedEventDispatcher;
			if(de!=null)
			{
				de.owner = this;
				if(ElredorString.HasValue(de.EventName))
				{
					// When the entry is an earlier dispatcher, the cast gives null, so the new
					// dispatcher keeps its own method while taking over the name.
					Delegate del = attachedEvents[de.EventName] as Delegate;
					if(del!=null) de.method = del;
					attachedEvents[de.EventName] = de;
				}
			}
		}		
	}

	/// <summary>
	/// Represents a collection of delegate events for the data grid.
	/// </summary>
	public class DelayedEventCollection : DelayedEventCollectionBase
	{
		#region "Internal String declarations for events"

			/// <summary>
			/// Each value is a key in the shared table and must equal a dispatcher's EventName for
			/// that dispatcher to receive the handler; GetEventList reports these values.
			/// </summary>
			private string sorted = "Sorted";
			private string sorting = "Sorting";            
			private string fetchRowData = "FetchRowData";
			private string beforeRowRemoved = "BeforeRowRemoved";
			private string rowRemoved = "RowRemoved";
			private string beforeRowAdded = "BeforeRowAdded";
			private string rowAdded = "RowAdded";
			private string prepareNewRow = "PrepareNewRow";
			private string beforeRowPaste = "BeforeRowPaste";
			private string cellValueChanging = "CellValueChanging";
			private string cellDirty = "CellDirty";
			private string unboundCellData = "UnboundCellData";
			private string currentRowIndexChanging = "CurrentRowIndexChanging";
			private string currentRowIndexChanged = "CurrentRowIndexChanged";
			private string currentColumnIndexChanging = "CurrentColumnIndexChanging";
			private string selectionChanged = "SelectionChanged";
			private string selectedRowIndexChanging = "SelectedRowIndexChanging";
			private string selectedRowIndexChanged = "SelectedRowIndexChanged";
			private string selectedColumnIndexChanged = "SelectedColumnIndexChanged";
			private string clickUrl = "ClickUrl";
			private string rowClick = "RowClick";
			private string mouseDown = "MouseDown";
			private string mouseUp = "MouseUp";
			private string mouseMove = "MouseMove";

		#endregion

		/// <summary>
		/// ctrl stays null here, so direct invocations pass a null sender until it is assigned.
		/// </summary>
		internal DelayedEventCollection():base()
		{

		}


		#region "Delayed Event Methods"

		internal ElredorColumnDataEventHandler _Sorted 
		{
			get 
			{ 
				// The as cast returns null when nothing is attached or the stored delegate is of
				// another type.
				return GetEventHandler(this.sorted) as ElredorColumnDataEventHandler;				
			}
			set
			{ 
				SetEventHandler(sorted, value);
			}
		}

		internal void OnSorted(ElredorColumnDataEventArgs args)
		{

			// With neither a dispatcher nor a delegate under this name, the call does nothing.
			Raise(this.sorted, args);
		}
		internal ElredorColumnDataEventHandler _Sorting 
		{
			get 
			{ 
				return GetEventHandler(this.sorting) as ElredorColumnDataEventHandler;				
			}
			set
			{ 
				SetEventHandler(sorting, value);
			}
		}

		internal void OnSorting(ElredorColumnDataEventArgs args)
		{

			Raise(this.sorting, args);
		}


		internal ElredorRowDataEventHandler _FetchRowData 
		{
			get 
			{ 
				return GetEventHandler(this.fetchRowData) as ElredorRowDataEventHandler;				
			}
			set
			{ 
				// Goes through SetEventHandler, so a FetchRowData dispatcher already in the list
				// receives this method instead of losing its table entry.
				SetEventHandler(this.fetchRowData, value);
			}
		}

		internal void OnFetchRowData(ElredorRowDataEventArgs args)
		{

			Raise(this.fetchRowData, args);
		}
		internal ElredorBeforeRowRemoveEventHandler _BeforeRowRemoved 
		{
			get 
			{ 
				return GetEventHandler(this.beforeRowRemoved) as ElredorBeforeRowRemoveEventHandler;				
			}
			set
			{ 
				SetEventHandler(this.beforeRowRemoved, value);
			}
		}

		internal void OnBeforeRowRemoved(ElredorBeforeRowRemoveEventArgs args)
		{

			// On the direct path the handler runs before Raise returns, so changes it makes to
			// args are visible to the caller afterwards.
			Raise(this.beforeRowRemoved, args);
		}
		/// <summary>
		/// Shares the ElredorRowAddEventHandler type with _RowAdded but is stored under its own
		/// name, so the two never share a handler.
		/// </summary>
		internal ElredorRowAddEventHandler _RowRemoved 
		{
			get 
			{ 
				return GetEventHandler(this.rowRemoved) as ElredorRowAddEventHandler;				
			}
			set
			{ 
				SetEventHandler(this.rowRemoved, value);
			}
		}

		internal void OnRowRemoved(ElredorRowAddEventArgs args)
		{

			Raise(this.rowRemoved, args);
		}
		/// <summary>
		/// Fires before the row is added to the backing store.
		/// </summary>
		public ElredorBeforeRowAddEventHandler _BeforeRowAdded 
		{
			// Unlike the other handler properties this one is public, yet it reads and writes the
			// same name table.
			get 
			{ 
				return GetEventHandler(this.beforeRowAdded) as ElredorBeforeRowAddEventHandler;				
			}
			set
			{ 
				SetEventHandler(this.beforeRowAdded, value);
			}
		}

		internal void OnBeforeRowAdded(CancelEventArgs args)
		{

			// On the direct path, any Cancel value a handler sets is already in args when Raise
			// returns.
			Raise(this.beforeRowAdded, args);
		}
		internal ElredorRowAddEventHandler _RowAdded 
		{
			get 
			{ 
				return GetEventHandler(this.rowAdded) as ElredorRowAddEventHandler;				
			}
			set
			{ 
				SetEventHandler(this.rowAdded, value);
			}
		}

		internal void OnRowAdded(ElredorRowAddEventArgs args)
		{

			Raise(this.rowAdded, args);
		}
		internal ElredorPrepareNewRowEventHandler _PrepareNewRow 
		{
			get 
			{ 
				return GetEventHandler(this.prepareNewRow) as ElredorPrepareNewRowEventHandler;				
			}
			set
			{ 
				SetEventHandler(this.prepareNewRow, value);
			}
		}

		internal void OnPrepareNewRow(ElredorRowAddEventArgs args)
		{

			// The args type must be accepted by the second parameter of the attached handler,
			// since DynamicInvoke checks it when called directly.
			Raise(this.prepareNewRow, args);
		}
		internal ElredorBeforeRowPasteEventHandler _BeforeRowPaste
		{
			get 
			{ 
				return GetEventHandler(this.beforeRowPaste) as ElredorBeforeRowPasteEventHandler;				
			}
			set
			{ 
				SetEventHandler(this.beforeRowPaste, value);
			}
		}

		internal void OnBeforeRowPaste(ElredorRowPasteEventArgs args)
		{

			Raise(this.beforeRowPaste, args);
		}
		internal ElredorCellValueChangingEventHandler _CellValueChanging
		{
			get 
			{ 
				return GetEventHandler(this.cellValueChanging) as ElredorCellValueChangingEventHandler;				
			}
			set
			{ 
				SetEventHandler(this.cellValueChanging, value);
			}
		}

		internal void OnCellValueChanging(ElredorCustomValidateEventArgs args)
		{
			Raise(this.cellValueChanging, args);
		}
		internal ElredorCellDataEventHandler _CellDirty
		{
			get 
			{ 
				return GetEventHandler(this.cellDirty) as ElredorCellDataEventHandler;			
			}
			set
			{ 
				SetEventHandler(this.cellDirty, value);
			}
		}

		internal void OnCellDirty(ElredorCellDataEventArgs args)
		{

			Raise(this.cellDirty, args);
		}
		/// <summary>
		/// Fires when a cell has retrieved data from its UnboundRowValueHandler.
		/// </summary>
		internal ElredorCellDataEventHandler _UnboundCellData
		{
			get 
			{ 
				return GetEventHandler(this.unboundCellData) as ElredorCellDataEventHandler;				
			}
			set
			{ 
				SetEventHandler(this.unboundCellData, value);
			}
		}

		internal void OnUnboundCellData(ElredorCellDataEventArgs args)
		{

			// Uses the same ElredorCellDataEventArgs as OnCellDirty but raises under its own name.
			Raise(this.unboundCellData, args);
		}
		/// <summary>
		/// The selection events from here on share ElredorSelectionChangeEventHandler; only the
		/// name string tells them apart, so a handler attached to one is never called for another.
		/// </summary>
		internal ElredorSelectionChangeEventHandler _CurrentRowIndexChanging
		{
			get 
			{ 
				return GetEventHandler(this.currentRowIndexChanging) as ElredorSelectionChangeEventHandler;				
			}
			set
			{ 
				SetEventHandler(this.currentRowIndexChanging, value);
			}
		}

		internal void OnCurrentRowIndexChanging(ElredorSelectionChangeEventArgs args)
		{

			Raise(this.currentRowIndexChanging, args);
		}
		internal ElredorSelectionChangeEventHandler _CurrentRowIndexChanged
		{
			get 
			{ 
				return GetEventHandler(this.currentRowIndexChanged) as ElredorSelectionChangeEventHandler;				
			}
			set
			{ 
				SetEventHandler(this.currentRowIndexChanged, value);
			}
		}

		internal void OnCurrentRowIndexChanged(ElredorSelectionChangeEventArgs args)
		{

			Raise(this.currentRowIndexChanged, args);
		}
		internal ElredorSelectionChangeEventHandler _CurrentColumnIndexChanging
		{
			get 
			{ 
				return GetEventHandler(this.currentColumnIndexChanging) as ElredorSelectionChangeEventHandler;				
			}
			set
			{ 
				SetEventHandler(this.currentColumnIndexChanging, value);
			}
		}

		internal void OnCurrentColumnIndexChanging(ElredorSelectionChangeEventArgs args)
		{

			Raise(this.currentColumnIndexChanging, args);
		}
		internal ElredorSelectionChangeEventHandler _SelectionChanged
		{
			get 
			{ 
				return GetEventHandler(this.selectionChanged) as ElredorSelectionChangeEventHandler;				
			}
			set
			{ 
				SetEventHandler(this.selectionChanged, value);
			}
		}

		internal void OnSelectionChanged(ElredorSelectionChangeEventArgs args)
		{

			Raise(this.selectionChanged, args);
		}
		internal ElredorSelectionChangeEventHandler _SelectedRowIndexChanging
		{
			get 
			{ 
				return GetEventHandler(this.selectedRowIndexChanging) as ElredorSelectionChangeEventHandler;				
			}
			set
			{ 
				SetEventHandler(this.selectedRowIndexChanging, value);
			}
		}

		internal void OnSelectedRowIndexChanging(ElredorSelectionChangeEventArgs args)
		{

			Raise(this.selectedRowIndexChanging, args);
		}
		internal ElredorSelectionChangeEventHandler _SelectedRowIndexChanged
		{
			get 
			{ 
				return GetEventHandler(this.selectedRowIndexChanged) as ElredorSelectionChangeEventHandler;				
			}
			set
			{ 
				SetEventHandler(this.selectedRowIndexChanged, value);
			}
		}

		internal void OnSelectedRowIndexChanged(ElredorSelectionChangeEventArgs args)
		{

			Raise(this.selectedRowIndexChanged, args);
		}
		internal ElredorSelectionChangeEventHandler _SelectedColumnIndexChanged
		{
			get 
			{ 
				return GetEventHandler(this.selectedColumnIndexChanged) as ElredorSelectionChangeEventHandler;				
			}
			set
			{ 
				SetEventHandler(this.selectedColumnIndexChanged, value);
			}
		}

		internal void OnSelectedColumnIndexChanged(ElredorSelectionChangeEventArgs args)
		{

			Raise(this.selectedColumnIndexChanged, args);
		}
		/// <summary>
		/// Fires when a column which has a URLValueEditor is clicked.
		/// </summary>
		internal ElredorMouseEventHandler _ClickUrl
		{
			get 
			{ 
				return GetEventHandler(this.clickUrl) as ElredorMouseEventHandler;				
			}
			set
			{ 
				SetEventHandler(this.clickUrl, value);
			}
		}

		internal void OnClickUrl(ElredorMouseEventArgs args)
		{

			Raise(this.clickUrl, args);
		}
		/// <summary>
		/// Fires when a row is clicked if any method is attached, otherwise the event is never delegated.
		/// </summary>
		internal ElredorRowDataEventHandler _RowClick
		{
			get 
			{ 
				return GetEventHandler(this.rowClick) as ElredorRowDataEventHandler;				
			}
			set
			{ 
				SetEventHandler(this.rowClick, value);
			}
		}

		internal void OnRowClick(ElredorRowDataEventArgs args)
		{

			Raise(this.rowClick, args);
		}
		/// <summary>
		/// The three mouse events and ClickUrl share ElredorMouseEventHandler, each under its own
		/// key.
		/// </summary>
		internal ElredorMouseEventHandler _MouseDown
		{
			get 
			{ 
				return GetEventHandler(this.mouseDown) as ElredorMouseEventHandler;				
			}
			set
			{ 
				SetEventHandler(this.mouseDown, value);
			}
		}

		internal void OnMouseDown(ElredorMouseEventArgs args)
		{

			Raise(this.mouseDown, args);
		}
		internal ElredorMouseEventHandler _MouseUp
		{
			get 
			{ 
				return GetEventHandler(this.mouseUp) as ElredorMouseEventHandler;				
			}
			set
			{ 
				SetEventHandler(this.mouseUp, value);
			}
		}

		internal void OnMouseUp(ElredorMouseEventArgs args)
		{

			Raise(this.mouseUp, args);
		}
		internal ElredorMouseEventHandler _MouseMove
		{
			get 
			{ 
				return GetEventHandler(this.mouseMove) as ElredorMouseEventHandler;				
			}
			set
			{ 
				SetEventHandler(this.mouseMove, value);
			}
		}

		internal void OnMouseMove(ElredorMouseEventArgs args)
		{

			// Each call does a table lookup and a type test; with only a plain delegate attached,
			// it goes through DynamicInvoke.
			Raise(this.mouseMove, args);
		}	

		#endregion		
	}
}
