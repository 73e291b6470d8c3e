/*
 * Shows Add new, Delete and Edit links for an owning data panel and forwards each click to the
 * owner's AddNew, Delete or Edit method. EnableActions switches the links on or off from a binding
 * list's state.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Weltador.Elredor.Data;

namespace Weltador.Elredor.Windows.Forms.DataPanel
{
	internal class ElredorDataActionsControl : ElredorPanel
	{
		private ElredorDataPanel owner;

		private ElredorLinkLabel actionAdd;
		private ElredorLinkLabel actionDelete;
		private ElredorLinkLabel actionEdit;

        internal Control Add
		{
			get
			{
				return actionAdd;
			}
		}

        internal Control Delete
		{
			get
			{
				return actionDelete;
			}
		}

        internal Control Edit
		{
			get
			{
				return actionEdit;
			}
		}

		private void Action_Click(object sender, LinkLabelLinkClickedEventArgs e)
		{
            LinkLabel link = sender as LinkLabel;
			if (link != null)
			{
				// These strings must match the Name values set in InitializeComponent; a link
				// whose name matches no case is ignored.
				switch (link.Name)
				{
					case "actionAdd":
						owner.AddNew();
						break;
					case "actionDelete":
						owner.Delete();
						break;
					case "actionEdit":
						owner.Edit();
						break;
				}
			}
		}

		internal void EnableActions(ElredorBindingListBase list)
		{
			// A null list gives a count of 0, so the Delete check stops before reading
			// list.AllowRemove. Edit also needs a current position of 0 or more.
			int itemCount = (list == null ? 0 : list.Count);
			actionDelete.Enabled = itemCount > 0 && list.AllowRemove;
			actionAdd.Enabled = (list != null);
			actionEdit.Enabled = (list != null && list.Position >= 0 && list.AllowEdit);

		}

		private void WireActions()
		{
			actionAdd.LinkClicked += new LinkLabelLinkClickedEventHandler(Action_Click);
			actionDelete.LinkClicked += new LinkLabelLinkClickedEventHandler(Action_Click);
			actionEdit.LinkClicked += new LinkLabelLinkClickedEventHandler(Action_Click);

		}

		protected override void OnResize(EventArgs e)
		{
			// Once a handle exists, the layout is posted to run later on the UI thread instead of
			// inside the resize.
			if (this.IsHandleCreated)
				this.BeginInvoke(new MethodInvoker(ComputeLayout));
			else
				ComputeLayout();

			base.OnResize(e);
		}

		internal void ControlVisibilityChanged()
		{
			ComputeLayout();
		}

		internal void ComputeLayout()
		{
			this.SuspendLayout();

			try
			{
			}
			finally
			{
				this.ResumeLayout();
			}
		}

		#region Windows Form Designer generated code

		// This method is required for Windows Forms designer support.
		// Do not change the method contents inside the source code editor. The Forms designer might
		// not be able to load this method if it was changed manually.
		private void InitializeComponent()
		{
			actionAdd = new ElredorLinkLabel();
			actionDelete = new ElredorLinkLabel();
			actionEdit = new ElredorLinkLabel();
			SuspendLayout();
			// 
			// actionAdd
			// 
			actionAdd.AutoSize = true;
			actionAdd.Enabled = false;
			actionAdd.LinkClickBehaviour = ElredorLinkLabelClickBehaviour.RaiseLinkLabelClicked;
			actionAdd.Location = new System.Drawing.Point(8, 4);
			actionAdd.Name = "actionAdd";
			actionAdd.Size = new System.Drawing.Size(48, 16);
			actionAdd.TabIndex = 1;
			actionAdd.TabStop = true;
			actionAdd.Text = "Add new";
			actionAdd.TextAlign = ContentAlignment.MiddleLeft;
			actionAdd.Url = "Add new";
			// 
			// actionDelete
			// 
			actionDelete.AutoSize = true;
			actionDelete.Enabled = false;
			actionDelete.LinkClickBehaviour = ElredorLinkLabelClickBehaviour.RaiseLinkLabelClicked;
			actionDelete.Location = new System.Drawing.Point(64, 4);
			actionDelete.Name = "actionDelete";
			actionDelete.Size = new System.Drawing.Size(37, 16);
			actionDelete.TabIndex = 2;
			actionDelete.TabStop = true;
			actionDelete.Text = "Delete";
			actionDelete.TextAlign = ContentAlignment.MiddleLeft;
			actionDelete.Url = "Delete";
			// 
			// actionEdit
			// 
			actionEdit.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			actionEdit.AutoSize = true;
			actionEdit.Enabled = false;
			actionEdit.LinkClickBehaviour = ElredorLinkLabelClickBehaviour.RaiseLinkLabelClicked;
			actionEdit.Location = new System.Drawing.Point(186, 4);
			actionEdit.Name = "actionEdit";
			actionEdit.Size = new System.Drawing.Size(24, 16);
			actionEdit.TabIndex = 3;
			actionEdit.TabStop = true;
			actionEdit.Text = "Edit";
			actionEdit.TextAlign = ContentAlignment.MiddleRight;
			actionEdit.Url = "Edit";
			// 
			// ElredorDataActionsControl
			// 
			Controls.Add(actionAdd);
			Controls.Add(actionDelete);
			Controls.Add(actionEdit);
			Name = "ElredorDataActionsControl";
			Size = new System.Drawing.Size(216, 24);
			ResumeLayout(false);

		}
		#endregion

		#region Constructors And Destructors

		public ElredorDataActionsControl(ElredorDataPanel owner)
		{
			this.owner = owner;
			// Must come first, because ComputeLayout and WireActions use the link labels that
			// InitializeComponent creates.
			InitializeComponent();
			ComputeLayout();
			WireActions();
		}

		#endregion

	}
}
