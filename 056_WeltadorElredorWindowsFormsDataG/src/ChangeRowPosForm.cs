/*
 * A modal OK/Cancel dialog that asks for a row number and a column number as whole numbers. Each
 * text box re-parses its text on every change into iRow or iCol. When the text is not a valid
 * Int32, the edit is undone, so the fields keep the last number that parsed. Callers set the
 * labels and starting values through the properties, call ShowDialogEx with a grid, and then read
 * RowNumber and ColumnNumber.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Explorer.Interfaces;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    internal class ChangeRowPosForm : ElredorDialog
	{
		#region Data members.
		private Weltador.Elredor.Windows.Forms.ElredorTextBox textBox1;
		private Weltador.Elredor.Windows.Forms.DataGrid.ElredorLabelEx label1; 
		
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private Weltador.Elredor.Windows.Forms.DataGrid.ElredorLabelEx label2;
		private Weltador.Elredor.Windows.Forms.ElredorTextBox textBox2;

		private int iRow;
		private int iCol;

		#endregion
		
		#region Construction and destruction.

        /// <summary>
        /// This default constructor may only be used at design time.
        /// At run time the other constructor should be used.
        /// </summary>
        private ChangeRowPosForm()
            : this(null)
        {
        }

        public ChangeRowPosForm(IElredorExplorer explorer)
            : base(explorer)
		{
			InitializeComponent( );

			// Appends a colon to the label text loaded from resources; assigning RowNumberLabel or
			// ColumnNumberLabel later replaces the whole text, colon included.
			label1.Text += ":";
			label2.Text += ":";
		}
		#endregion
			
		#region Dispose

		/// <summary> Clean up any resources being used. </summary>
		protected override void Dispose( bool wDisposeAll )
		{
			if( wDisposeAll && components != null ) 
				components.Dispose();
			
			base.Dispose( wDisposeAll );
		}

		#endregion

		#region Component Designer generated code

		/// <summary> Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ChangeRowPosForm));
			this.textBox1 = new ElredorTextBox();
			this.label1 = new ElredorLabelEx();
			this.label2 = new ElredorLabelEx();
			this.textBox2 = new ElredorTextBox();
			this.panelBase.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelBase
			// 
			this.panelBase.Controls.Add(this.textBox1);
			this.panelBase.Controls.Add(this.label2);
			this.panelBase.Controls.Add(this.textBox2);
			this.panelBase.Controls.Add(this.label1);
			resources.ApplyResources(this.panelBase, "panelBase");
			// 
			// dialogButtonsPanel
			// 
			resources.ApplyResources(this.dialogButtonsPanel, "dialogButtonsPanel");
			// 
			// textBox1
			// 
			this.textBox1.AcceptsReturn = true;
			resources.ApplyResources(this.textBox1, "textBox1");
			this.textBox1.Name = "textBox1";
			this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			// 
			// label1
			// 
			this.label1.AutoHandleUpdatable = true;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.label1.Updatable = false;
			// 
			// label2
			// 
			this.label2.AutoHandleUpdatable = true;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			this.label2.Updatable = false;
			// 
			// textBox2
			// 
			this.textBox2.AcceptsReturn = true;
			resources.ApplyResources(this.textBox2, "textBox2");
			this.textBox2.Name = "textBox2";
			this.textBox2.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
			// 
			// ChangeRowPosForm
			// 
			resources.ApplyResources(this, "$this");
			this.ButtonStyle = ElredorButtonStyle.OKCancel;
			this.Name = "ChangeRowPosForm";
			this.Activated += new System.EventHandler(this.ChangeRowPosForm_Activated);
			this.panelBase.ResumeLayout(false);
			this.panelBase.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

        public ElredorDialogResult ShowDialogEx(ElredorDataGrid ctrl)
        {
            // Shows the dialog over the explorer found from the form that hosts the grid.
            return ShowDialog(Utilities.FindElredorExplorer(ctrl.FindForm()));
        }
		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Int32.Parse accepts a sign and surrounding spaces, so "-3" gives -3. Empty text
				// or "1a" throws FormatException, and "99999999999" throws OverflowException; each
				// is undone.
				iRow = Int32.Parse(textBox1.Text);
			}
			catch(ArgumentNullException)
			{
				textBox1.Undo();
			}
			catch(FormatException)
			{
				textBox1.Undo();
			}
			catch(OverflowException)
			{
				textBox1.Undo();
			}
		}

		private void textBox2_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				iCol = Int32.Parse(textBox2.Text);
			}
			catch(FormatException)
			{
				textBox2.Undo();
			}
			catch(OverflowException)
			{
				textBox2.Undo();
			}
		}

		private void ChangeRowPosForm_Activated(object sender, System.EventArgs e)
		{
			// Focus goes to the row box every time the dialog is activated.
			textBox1.Focus();
		}

		#region Properties
		public string RowNumberLabel
		{
			get
			{
				return label1.Text;
			}
			set
			{
				label1.Text = value;
			}
		}

		public int RowNumber
		{
			get
			{
				return iRow;
			}
			set
			{
				// Setting Text raises TextChanged, which parses and stores the value too;
				// assigning iRow directly keeps it set either way.
				textBox1.Text = ""+value;
				iRow = value;
			}
		}

		public string ColumnNumberLabel
		{
			get
			{
				return label2.Text;
			}
			set
			{
				label2.Text = value;
			}
		}

		public int ColumnNumber
		{
			get
			{
				return iCol;
			}
			set
			{
				textBox2.Text = ""+value;
				iCol = value;
			}
		}
		#endregion
	}
}
