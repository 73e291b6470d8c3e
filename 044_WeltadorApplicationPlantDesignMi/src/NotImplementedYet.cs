using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Weltador.Application.PlantDesign.Driver;
using Weltador.Application.PlantDesign.XmlLocalization;

namespace Weltador.Application.PlantDesign.Migration
{
	/// <summary>
	/// Placeholder view that only reports an empty help keyword when the mouse enters it.
	/// </summary>
	public class NotImplementedYet : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components = null;

		public NotImplementedYet()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
			// 
			// NotImplementedYet
			//
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "NotImplementedYet";
            this.Size = new System.Drawing.Size(712, 608);
            this.MouseEnter += new System.EventHandler(this.Form_Click);
            this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Raised to pass a help keyword to the listeners.
		/// </summary>
		public delegate void ActiveHelpHandler(object sender, string name);
		/// <summary>
		/// Listeners receive the sender and a help keyword; this control only ever sends an empty
		/// one.
		/// </summary>
		public event ActiveHelpHandler HelpKeyWordSetter;
	
		/// <summary>
		/// Fires the HelpKeyWordSetter event with the given keyword.
		/// </summary>
		private void OnActiveHelpChange(string name)
		{
			// Check to see if any objects are registered with the HelpKeyWordSetter event.
			if (HelpKeyWordSetter != null)
			{
				HelpKeyWordSetter(this, name);
			}			
		}

		/// <summary>
		/// Wired to MouseEnter, not Click, so hovering the control clears the help keyword.
		/// </summary>
		private void Form_Click(object sender, System.EventArgs e)
		{
			OnActiveHelpChange("");
		}

	}
}
