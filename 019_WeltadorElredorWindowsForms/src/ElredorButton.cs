using System;
using System.ComponentModel;
using System.Drawing;
using Weltador.Elredor.Explorer.Interfaces;


namespace Weltador.Elredor.Windows.Forms
{
	/// <summary>
	/// Represents a button control.
	/// </summary>
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(ElredorButton), "ElredorButton.gif")]
	public class ElredorButton : System.Windows.Forms.Button, IElredorFrameworkControl
	{
		/// <summary>
		/// Initializes a new instance of the ElredorButton class.
		/// </summary>
		public ElredorButton()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Used to retreive the localized string from the resource file.
		/// </summary>
		[Localizable(true)]
		public virtual string Text
		{
			// Marked localizable so a plain button's caption can be read from the form's resource
			// file.
			get
			{
				return base.Text;
			}
			set
			{
				base.Text = value;
			}
		}
		/// <summary>
		/// Raises the Click event. You can override this method in the child class.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnClick(EventArgs e)
		{
			// Overridable hook; subclasses extend it and call this to keep raising the Click
			// event.
			base.OnClick (e);
		}

		/// <summary>
		/// Designer generated method. Do not modify!!!
		/// </summary>
		private void InitializeComponent()
		{
		}

		#region IElredorControl Members

		/// <summary>
		/// Gets the display text.
		/// </summary>
		/// <value>The display text.</value>
		public string DisplayText
		{
			get
			{
				return Text;
			}
		}

		/// <summary>
		/// Gets the whats this control id.
		/// </summary>
		/// <value>The whats this control id.</value>
		public string WhatsThisControlId
		{
			// The control's Name is the identifier here, unlike the command button, which uses its
			// command's name.
			get { return this.Name; }
		}

		/// <summary>
		/// Gets the info.
		/// </summary>
		/// <value>The info.</value>
		[Browsable(false)]
		public ElredorControlInfo Info
		{
			// Always null for this button.
			get { return null; }
		}

		/// <summary>
		/// Explicit implementation exposing the Windows Forms parent through the framework control
		/// interface.
		/// </summary>
		System.Windows.Forms.Control IElredorFrameworkControl.Parent
		{
			get { return this.Parent; }
		}

		#endregion
	}
}
