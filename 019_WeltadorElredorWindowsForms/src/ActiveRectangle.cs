/*
 * Stores screen rectangles that each carry a state flag set, an action and an optional tag, and
 * finds them by point, by tag or by state. Callers fill the ActiveRectangles collection with Add
 * and then set Initialized; after that each Add is ignored until Clear resets the flag. State
 * changes are made per item through the State setter or in bulk by ResetState, which clears flag
 * bits across all entries.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
 
 

namespace Weltador.Elredor.Windows.Forms
{
	internal class ActiveRectangle 
	{
		private Rectangle rect;
		/// <summary>
		/// Treated as a bit set: the Is* properties and ResetState test and clear individual flags.
		/// </summary>
		private RectangleState state;
		private RectangleAction action;
		private object tag;

		public Rectangle Rect
		{
			get
			{
				return rect;
			}
			set 
			{
				rect = value;
			}
		}
        
        public RectangleState State
        {
            get
            {
                return state;
            }
            set 
            {
                if (value != state) 
                {
                    state = value;
                }
            }
        }
                
		public RectangleAction Action
		{
			get
			{
				return action;
			}
			set
			{
				action = value;
			}
		}
		public object Tag
		{
			get
			{
				return tag;
			}
			set
			{
				tag = value;
			}
		}

        /// <summary>
        /// Reads one flag bit, so this is true even when other flags are set at the same time, for
        /// example Focused combined with Selected.
        /// </summary>
        public bool IsFocused 
        {
            get 
            {
                return (state & RectangleState.Focused) == RectangleState.Focused;
            }
        }

        public bool IsSelected
        {
            get
            {
                return (state & RectangleState.Selected) == RectangleState.Selected;
            }
        }

        public bool IsActive
        {
            get
            {
                return (state & RectangleState.Active) == RectangleState.Active;
            }
        }

		public ActiveRectangle(Rectangle rc, RectangleState state, RectangleAction action, object tag) 
		{
			this.rect = rc;
			this.state = state;
			this.action = action;
			this.tag = tag;
		}
        public ActiveRectangle(Rectangle rc, RectangleAction action, object tag)
        {
            this.rect = rc;
            this.state = RectangleState.Normal;
            this.action = action;
            this.tag = tag;
        }

        /// <summary>
        /// Like the other short constructors, this starts in the Normal state; it leaves the action
        /// as None, and the (Rectangle, RectangleAction) overload leaves the tag null.
        /// </summary>
        public ActiveRectangle(Rectangle rc, object tag)
		{
			this.rect = rc;
            this.state = RectangleState.Normal;
			this.action = RectangleAction.None;
			this.tag = tag;
		}

		public ActiveRectangle(Rectangle rc, RectangleAction action) 
		{
			this.rect = rc;
			this.action = action;
            state = RectangleState.Normal;
			this.tag = null;
		}
	}


    internal class ActiveRectangles : System.Collections.CollectionBase 
	{
		/// <summary>
		/// Once true, every Add overload returns 0 and stores nothing; only Clear or the setter
		/// turns it back off.
		/// </summary>
		private bool initialized;

		public ActiveRectangles() 
		{
			initialized = false;
		}

		public bool Initialized 
		{
			get 
			{
				return initialized;
			}
			set 
			{
				initialized = value;
			}
		}

		/// <summary>
		/// Scans in insertion order and returns the first match, so where rectangles overlap, the
		/// earliest added one wins. Rectangle.Contains excludes the right and bottom edges: a
		/// rectangle at (0,0) of size 10x10 contains (9,9) but not (10,10).
		/// </summary>
		internal ActiveRectangle FindByPoint(Point p) 
		{
			foreach (ActiveRectangle ar in InnerList) 
			{
				// Entries whose action is CurrentMonth are skipped, so a point that lies only
				// inside one of them gives null.
				if ((ar.Rect.Contains(p)) && (ar.Action != RectangleAction.CurrentMonth)) 
				{
					return ar;
				}
			}
			return null;
		}

		/// <summary>
		/// A null tag never matches, because entries with a null Tag are skipped and the argument
		/// is only passed to Equals.
		/// </summary>
		internal ActiveRectangle FindByTag(object tag) 
		{
			foreach (ActiveRectangle ar in InnerList) 
			{
				if ((ar.Tag != null) && (ar.Tag.Equals(tag))) 
				{
					return ar;
				}
			}
			return null;
		}

        internal System.Collections.ArrayList FindSelected()
        {
            System.Collections.ArrayList selected = new System.Collections.ArrayList();
            foreach (ActiveRectangle ar in InnerList)
            {
                // Exact equality, not a bit test: an entry whose State is Selected combined with
                // Focused is left out of the result.
                if (ar.State == RectangleState.Selected)
                {
                    selected.Add(ar);
                }
            }
            return selected;
        }


        /// <summary>
        /// With All every entry is set to Normal; otherwise only the given bits are removed and
        /// other bits are kept.
        /// </summary>
        internal void ResetState(RectangleState state)
        {
            foreach (ActiveRectangle ar in InnerList)
            {
                if (state == RectangleState.All) 
                {
                    ar.State = RectangleState.Normal;
                }
                else if ((ar.State & state) > 0)
                {
                    // Example: State Selected|Focused reset with Focused leaves Selected.
                    ar.State = ar.State & ~state;
                }
            }
        }
        
        #region Methods

        public object this[int index]
		{
			get 
			{
				return InnerList[index];
			}
			set 
			{
				InnerList[index] = value;
			}
		}

		public int IndexOf(Object value) 
		{
			return InnerList.IndexOf(value);
		}

		/// <summary>
		/// Returns the new index from the inner list, or 0 without adding anything when the
		/// collection is already initialized.
		/// </summary>
		public int Add(Rectangle rc, RectangleState state, RectangleAction action, object tag) 
		{
			if (initialized) 
			{
				return 0;
			}
			return InnerList.Add(new ActiveRectangle(rc, state, action, tag));
		}
        
        public int Add(Rectangle rc, RectangleAction action, object tag)  
		{
			if (initialized) 
			{
				return 0;
			}
			return InnerList.Add(new ActiveRectangle(rc, action, tag));
		}

		public int Add(Rectangle rc, object tag) 
		{
			if (initialized) 
			{
				return 0;
			}
			return InnerList.Add(new ActiveRectangle(rc, tag));
		}

		public int Add(Rectangle rc, RectangleAction action) 
		{
			if (initialized) 
			{
				return 0;
			}
			return InnerList.Add(new ActiveRectangle(rc, action));
		}

		/// <summary>
		/// Hides the base Clear with new, so it only runs when the call is made through an
		/// ActiveRectangles reference. It also reopens the collection for Add.
		/// </summary>
		public new void Clear() 
		{
			base.Clear();
			initialized = false;
		}

		#endregion Methods
	}
}
