using System;
using System.Windows.Forms;

namespace Weltador.Elredor.Explorer.Interfaces
{
	/// <summary>
	/// Describes a hide or show control handling.
	/// </summary>
	public class ContextPaneControlChangedEventArgs : System.EventArgs
	{
		private bool show = false;
		private System.Windows.Forms.Control control = null;

		/// <summary>
		/// Initializes a new ContextPaneControlEventArgs instance. 
		/// </summary>
		/// <param name="control">Control to work on, can be null.</param>
		/// <param name="show">True if the control is to be show, false otherwise.</param>
		public ContextPaneControlChangedEventArgs(System.Windows.Forms.Control control, bool show)
		{
			// Null is allowed, and handlers must check for it before using the control.
			this.control = control;
			this.show = show;
		}

		/// <summary>
		/// Returns true if the control is to be show, false otherwise.
		/// </summary>
		public bool Show
		{
			get{return this.show;}
		}

		/// <summary>
		/// Returns the control to work on.
		/// </summary>
		public System.Windows.Forms.Control Control
		{
			get{return this.control;}
		}
	}
}
