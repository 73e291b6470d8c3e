using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Collections;

namespace Weltador.Elredor.Windows.Forms
{
	/// <summary>
	/// This class acts as a standard ComboBox but with MRU handling and no user input.
	/// At first usage, the Active property should be set to show the
	/// list of available objects per default.
	/// </summary>
	[ToolboxItem(false)]
	public class ElredorMruList:ComboBox
	{
      private EventHandler mruItemSelected;

		private System.ComponentModel.IContainer components;
		private bool active;
      private Graphics graphics;

		/// <summary>
		/// Creates a new MruList.
		/// </summary>
		public ElredorMruList()
		{
			InitializeComponent();

         // This Graphics is used only to measure entry widths in CalculateWidth. It lives as long
         // as the control and is disposed in Dispose.
         graphics = CreateGraphics();

         SelectionChangeCommitted += new EventHandler(MruList_SelectionChangeCommittedEvent);
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
            if (graphics != null)
            {
               graphics.Dispose();
            }

            SelectionChangeCommitted -= new EventHandler(MruList_SelectionChangeCommittedEvent);
            if (components != null)
            {
               components.Dispose();
            }
			}

			base.Dispose( disposing );
		}

		/// <summary>
		/// Specifies whether this control should appear open on the screen.
		/// </summary>
		public bool Active
		{
			get
			{
				return DroppedDown;
			}

			set
			{
              // The list can only open when it has entries; an empty list stays closed even if
              // true is assigned.
              active = value && Items.Count > 0;
              DroppedDown = active;
				if (active)
				{
					// Opening always selects the first entry, which is the most recent one.
					SelectedIndex = 0;
					
				}
				else
				{
					Cursor.Current = Cursors.Default;
				}
			}
		}

		/// <summary>
		/// Returns the number of entries in the list
		/// or zero if the list is inactive.
		/// </summary>
		public int Count
		{
			get
			{
				// A closed list reports zero even when it still holds entries.
				if (DroppedDown)
					return Items.Count;
				else
					return 0;
			}
		}

		/// <summary>
		/// Gets a value indicating the currently selected entry in the list.
		/// </summary>
		public string SelectedEntry
		{
			get
			{
            if (SelectedItem == null)
            {
               return null;
            }
            return SelectedItem.ToString();
			}
		}

		/// <summary>
		/// Gets or sets a value indicating the entries shown in the list.
		/// </summary>
		public ArrayList ListEntries
		{
			// Returns a new list of the entries' ToString texts, not the stored objects, so
			// changes to it do not affect the control.
			get
			{
            ArrayList array = new ArrayList();
            for (int i = 0; i < Items.Count; i++)
            {
               array.Add(Items[i].ToString());
            }
            return array;
			}
			// A null value throws in the foreach after Items has already been cleared.
			set
			{
				BeginUpdate();
				Items.Clear();
				foreach (object obj in value)
				{
					Items.Add(obj);
				}
				if (Items.Count > 0)
				{
					Cursor.Current = Cursors.Arrow;
				}
				CalculateWidth();
				EndUpdate();
			}
		}

		/// <summary>
		/// Selects the previous object in the list. If no object
		/// is selected, the first entry will be selected.
		/// </summary>
		/// <returns>The name of the selected object.</returns>
      public string SelectPreviousEntry()
		{
         // Stops at the first entry. When nothing can move, it returns an empty string, unlike
         // SelectNextEntry, which returns null.
         if (SelectedItem != null && SelectedIndex > 0)
         {
            SelectedIndex = SelectedIndex - 1;
            return SelectedItem.ToString();
         }
			return String.Empty;
		}

		/// <summary>
		/// Selects the next object in the list. If no object is selected,
		/// the first entry is selected (clear).
		/// </summary>
		/// <returns>The name of the selected object.</returns>
      public string SelectNextEntry()
		{
         if (SelectedItem != null)
         {
            // At the last entry the selection stays where it is, and that entry's text is returned
            // again.
            if (SelectedIndex < Items.Count - 1)
            {
               SelectedIndex = SelectedIndex + 1;
            }
            return SelectedItem.ToString();
         }

         if (Items.Count > 0)
         {
            SelectedIndex = 0;
            return SelectedItem.ToString();
         }
         
         return null;
		}

		/// <summary>
		/// Sets the width od the drop list to the length of the longest entry or
		/// the width of the containing control.
		/// </summary>
		private void CalculateWidth()
		{
			// The width never drops below the parent's width. With no parent, it is the width of
			// the widest entry.
			int maxWidth = 0;
			int parentWidth = 0;

			if (Parent != null)
			{
            Size parentSize = Parent.Size;
				parentWidth = parentSize.Width;
			}

			int stringSize;
			// Each pass rebuilds the ListEntries copy, so the work grows with the square of the
			// entry count.
			for(int i = 0; i < ListEntries.Count; i++)
			{
            stringSize = Size.Ceiling(graphics.MeasureString(ListEntries[i].ToString(), Font)).Width;
				if (stringSize > maxWidth)
				{
					maxWidth = stringSize;
				}
			}

			int newWidth = maxWidth > parentWidth ? maxWidth : parentWidth;

			if (newWidth != Width)
			{				
            Width = newWidth;
			}
		}


		#region Component Designer generated code

		/// <summary>
		/// Occurs when an item has been selected from the list.
		/// </summary>
      public event EventHandler MruItemSelected
      {
         // Handlers are combined with compare-and-swap and the loop repeats until no other thread
         // changed the delegate in between, so concurrent subscribers are not lost.
         add
         {
            EventHandler prevHandler;
            EventHandler currHandler = mruItemSelected;
            do
            {
               prevHandler = currHandler;
               EventHandler newHandler = (EventHandler)Delegate.Combine(prevHandler, value);
               currHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref mruItemSelected, newHandler, prevHandler);
            }
            while (currHandler != prevHandler);
         }
         remove
         {
            EventHandler prevHandler;
            EventHandler currHandler = mruItemSelected;
            do
            {
               prevHandler = currHandler;
               EventHandler newHandler = (EventHandler)Delegate.Remove(prevHandler, value);
               currHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref mruItemSelected, newHandler, prevHandler);
            }
            while (currHandler != prevHandler);
         }
      }
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Size = new System.Drawing.Size(121,0);
			this.Visible = false;

		}
		#endregion

      private void MruList_SelectionChangeCommittedEvent(object sender, EventArgs e)
      {
         if (mruItemSelected != null)
         {
            mruItemSelected(this, new EventArgs());
         }
      }
   }
}
