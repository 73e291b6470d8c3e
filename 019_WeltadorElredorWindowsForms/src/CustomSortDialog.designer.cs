using System;
using System.Collections;
using System.ComponentModel;
using Weltador.Elredor.ApplicationForms;
using Weltador.Elredor.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms
{
	internal class CustomSortDialog : ElredorDialog
	{
		private ArrayList sortCandidates = new ArrayList();
		private ArrayList newCustomSortItems = new ArrayList();
		private ElredorIndexList owner;
        private ElredorGroupBox elredorGroupBox1;
        private ElredorComboBox elredorComboBox1;
        private ElredorRadioButton elredorRadioButton1;
        private ElredorRadioButton elredorRadioButton2;
        private ElredorGroupBox elredorGroupBox2;
        private ElredorComboBox elredorComboBox2;
        private ElredorRadioButton elredorRadioButton3;
        private ElredorRadioButton elredorRadioButton4;
        private ElredorGroupBox elredorGroupBox3;
        private ElredorComboBox elredorComboBox3;
        private ElredorRadioButton elredorRadioButton5;
        private ElredorRadioButton elredorRadioButton6;
        private ElredorGroupBox elredorGroupBox4;
        private ElredorComboBox elredorComboBox4;
        private ElredorRadioButton elredorRadioButton7;
        private ElredorRadioButton elredorRadioButton8;
		private ElredorButton elredorButtonClearAll;
		private System.ComponentModel.Container components = null;

		internal CustomSortDialog(ElredorIndexList owner, Explorer.Interfaces.IElredorExplorer explorer) : base(explorer)
		{
			InitializeComponent();
			this.owner = owner;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{			
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(CustomSortDialog));
			this.elredorGroupBox1 = new ElredorGroupBox();
            this.elredorRadioButton2 = new ElredorRadioButton();
            this.elredorRadioButton1 = new ElredorRadioButton();
            this.elredorComboBox1 = new ElredorComboBox();
            this.elredorGroupBox2 = new ElredorGroupBox();
            this.elredorRadioButton4 = new ElredorRadioButton();
            this.elredorRadioButton3 = new ElredorRadioButton();
            this.elredorComboBox2 = new ElredorComboBox();
            this.elredorGroupBox3 = new ElredorGroupBox();
            this.elredorRadioButton6 = new ElredorRadioButton();
            this.elredorRadioButton5 = new ElredorRadioButton();
            this.elredorComboBox3 = new ElredorComboBox();
            this.elredorGroupBox4 = new ElredorGroupBox();
            this.elredorRadioButton8 = new ElredorRadioButton();
            this.elredorRadioButton7 = new ElredorRadioButton();
            this.elredorComboBox4 = new ElredorComboBox();
            this.elredorButtonClearAll = new ElredorButton();
            this.panelBase.SuspendLayout();
            this.dialogButtonsPanel.SuspendLayout();
            this.elredorGroupBox1.SuspendLayout();
            this.elredorGroupBox2.SuspendLayout();
            this.elredorGroupBox3.SuspendLayout();
            this.elredorGroupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBase
            // 
            this.panelBase.Controls.Add(this.elredorGroupBox4);
            this.panelBase.Controls.Add(this.elredorGroupBox3);
            this.panelBase.Controls.Add(this.elredorGroupBox2);
            this.panelBase.Controls.Add(this.elredorGroupBox1);
            resources.ApplyResources(this.panelBase, "panelBase");
            // 
            // dialogButtonsPanel
            // 
            this.dialogButtonsPanel.Controls.Add(this.elredorButtonClearAll);
            resources.ApplyResources(this.dialogButtonsPanel, "dialogButtonsPanel");
            this.dialogButtonsPanel.Controls.SetChildIndex(this.elredorButtonClearAll, 0);
            // 
            // elredorGroupBox1
            // 
            this.elredorGroupBox1.Controls.Add(this.elredorRadioButton2);
            this.elredorGroupBox1.Controls.Add(this.elredorRadioButton1);
            this.elredorGroupBox1.Controls.Add(this.elredorComboBox1);
            resources.ApplyResources(this.elredorGroupBox1, "elredorGroupBox1");
            this.elredorGroupBox1.Name = "elredorGroupBox1";
            this.elredorGroupBox1.TabStop = false;
            // 
            // elredorRadioButton2
            // 
            resources.ApplyResources(this.elredorRadioButton2, "elredorRadioButton2");
            this.elredorRadioButton2.Name = "elredorRadioButton2";
            // 
            // elredorRadioButton1
            // 
            this.elredorRadioButton1.Checked = true;
            resources.ApplyResources(this.elredorRadioButton1, "elredorRadioButton1");
            this.elredorRadioButton1.Name = "elredorRadioButton1";
            this.elredorRadioButton1.TabStop = true;
            // 
            // elredorComboBox1
            // 
            this.elredorComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.elredorComboBox1, "elredorComboBox1");
            this.elredorComboBox1.Name = "elredorComboBox1";
            this.elredorComboBox1.SelectedIndexChanged += new System.EventHandler(this.elredorComboBox1_SelectedIndexChanged);
            // 
            // elredorGroupBox2
            // 
            this.elredorGroupBox2.Controls.Add(this.elredorRadioButton4);
            this.elredorGroupBox2.Controls.Add(this.elredorRadioButton3);
            this.elredorGroupBox2.Controls.Add(this.elredorComboBox2);
            resources.ApplyResources(this.elredorGroupBox2, "elredorGroupBox2");
            this.elredorGroupBox2.Name = "elredorGroupBox2";
            this.elredorGroupBox2.TabStop = false;
            // 
            // elredorRadioButton4
            // 
            resources.ApplyResources(this.elredorRadioButton4, "elredorRadioButton4");
            this.elredorRadioButton4.Name = "elredorRadioButton4";
            // 
            // elredorRadioButton3
            // 
            this.elredorRadioButton3.Checked = true;
            resources.ApplyResources(this.elredorRadioButton3, "elredorRadioButton3");
            this.elredorRadioButton3.Name = "elredorRadioButton3";
            this.elredorRadioButton3.TabStop = true;
            // 
            // elredorComboBox2
            // 
            this.elredorComboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.elredorComboBox2, "elredorComboBox2");
            this.elredorComboBox2.Name = "elredorComboBox2";
            this.elredorComboBox2.SelectedIndexChanged += new System.EventHandler(this.elredorComboBox2_SelectedIndexChanged);
            // 
            // elredorGroupBox3
            // 
            this.elredorGroupBox3.Controls.Add(this.elredorRadioButton6);
            this.elredorGroupBox3.Controls.Add(this.elredorRadioButton5);
            this.elredorGroupBox3.Controls.Add(this.elredorComboBox3);
            resources.ApplyResources(this.elredorGroupBox3, "elredorGroupBox3");
            this.elredorGroupBox3.Name = "elredorGroupBox3";
            this.elredorGroupBox3.TabStop = false;
            // 
            // elredorRadioButton6
            // 
            resources.ApplyResources(this.elredorRadioButton6, "elredorRadioButton6");
            this.elredorRadioButton6.Name = "elredorRadioButton6";
            // 
            // elredorRadioButton5
            // 
            this.elredorRadioButton5.Checked = true;
            resources.ApplyResources(this.elredorRadioButton5, "elredorRadioButton5");
            this.elredorRadioButton5.Name = "elredorRadioButton5";
            this.elredorRadioButton5.TabStop = true;
            // 
            // elredorComboBox3
            // 
            this.elredorComboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.elredorComboBox3, "elredorComboBox3");
            this.elredorComboBox3.Name = "elredorComboBox3";
            this.elredorComboBox3.SelectedIndexChanged += new System.EventHandler(this.elredorComboBox3_SelectedIndexChanged);
            // 
            // elredorGroupBox4
            // 
            this.elredorGroupBox4.Controls.Add(this.elredorRadioButton8);
            this.elredorGroupBox4.Controls.Add(this.elredorRadioButton7);
            this.elredorGroupBox4.Controls.Add(this.elredorComboBox4);
            resources.ApplyResources(this.elredorGroupBox4, "elredorGroupBox4");
            this.elredorGroupBox4.Name = "elredorGroupBox4";
            this.elredorGroupBox4.TabStop = false;
            // 
            // elredorRadioButton8
            // 
            resources.ApplyResources(this.elredorRadioButton8, "elredorRadioButton8");
            this.elredorRadioButton8.Name = "elredorRadioButton8";
            // 
            // elredorRadioButton7
            // 
            this.elredorRadioButton7.Checked = true;
            resources.ApplyResources(this.elredorRadioButton7, "elredorRadioButton7");
            this.elredorRadioButton7.Name = "elredorRadioButton7";
            this.elredorRadioButton7.TabStop = true;
            // 
            // elredorComboBox4
            // 
            this.elredorComboBox4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.elredorComboBox4, "elredorComboBox4");
            this.elredorComboBox4.Name = "elredorComboBox4";
            this.elredorComboBox4.SelectedIndexChanged += new System.EventHandler(this.elredorComboBox4_SelectedIndexChanged);
            // 
            // elredorButtonClearAll
            // 
            resources.ApplyResources(this.elredorButtonClearAll, "elredorButtonClearAll");
			elredorButtonClearAll.Name = "elredorButtonClearAll";
			elredorButtonClearAll.Click += new System.EventHandler(elredorButtonClearAll_Click);
			elredorDialogCommandManager.Components.Add(elredorButtonClearAll);
            // 
            // CustomSortDialog
            //           
            resources.ApplyResources(this, "$this");
            this.ButtonStyle = Weltador.Elredor.Windows.Forms.ElredorButtonStyle.OKCancel;
            this.HorizontalAlignment = false;
            this.Name = "CustomSortDialog";
            this.Load += new System.EventHandler(this.CustomSortDialog_Load);
            this.commandOk.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandOk_Execute);
            this.panelBase.ResumeLayout(false);
            this.dialogButtonsPanel.ResumeLayout(false);
            this.elredorGroupBox1.ResumeLayout(false);
            this.elredorGroupBox2.ResumeLayout(false);
            this.elredorGroupBox3.ResumeLayout(false);
            this.elredorGroupBox4.ResumeLayout(false);
            this.ResumeLayout(false);
		}
		#endregion

		public ElredorIndexListSortItem[] CustomSortItems
		{
			get
			{	
				if (newCustomSortItems.Count > 0)
				{
					ElredorIndexListSortItem[] items = new ElredorIndexListSortItem[newCustomSortItems.Count];
					for (int i = 0; i < newCustomSortItems.Count; i++)
					{
						items[i] = (ElredorIndexListSortItem)newCustomSortItems[i];
					}
					return items;
				}
				else
				{
					return new ElredorIndexListSortItem[0];
				}
			}
		}

		private void CustomSortDialog_Load(object sender, System.EventArgs e)
		{
			try
			{
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				
				ElredorIndexListSortItem nullsortItem = ElredorIndexListSortItem.Empty;
				nullsortItem.SortBy = "##(none)##";
				nullsortItem.Caption = "(" +	Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.CustomSortDialogNoItemSelected + ")";
				sortCandidates.Add(nullsortItem);

				ElredorIndexListColumn theColumn = null;
				ElredorIndexListCell theCell = null;
				for (int i = 0; i < owner.Columns.Count; i++)
				{
					theColumn = owner.Columns[i];
					for (int c = 0; c < theColumn.Cells.Count; c++)
					{
						theCell = theColumn.Cells[c];
						if (theCell.IsSortByCandidate)
						{
							ElredorIndexListSortItem sortItem = default(ElredorIndexListSortItem);
							sortItem.SortBy = theCell.DisplayMember;
							sortItem.Caption = theCell.Caption;
							sortItem.SortOrder = ElredorIndexListSortOrder.Ascending;
							sortCandidates.Add(sortItem);
						}
					}
				}
				
				Object[] Items = new Object[sortCandidates.Count];
				sortCandidates.CopyTo(Items);
				elredorComboBox1.Items.AddRange(Items);
				elredorComboBox2.Items.AddRange(Items);
				elredorComboBox3.Items.AddRange(Items);
				elredorComboBox4.Items.AddRange(Items);

				elredorComboBox1.SelectedIndex = 0;
				elredorComboBox2.SelectedIndex = 0;
				elredorComboBox3.SelectedIndex = 0;
				elredorComboBox4.SelectedIndex = 0;

				ElredorIndexListSortItem customSortItem = ElredorIndexListSortItem.Empty;
				if (owner.CustomSorting && owner.customSortItems.Length > 0)
				{
					for (int q = 0; q < owner.customSortItems.Length; q++)
					{
						customSortItem = owner.customSortItems[q];
						for (int p = 0;p < sortCandidates.Count;p++)
						{
							ElredorIndexListSortItem sortItem = (ElredorIndexListSortItem)sortCandidates[p];

							if (customSortItem.SortBy.Equals(sortItem.SortBy))
							{
								sortItem.SortOrder = customSortItem.SortOrder;
								sortCandidates[p] = sortItem;

								if (q == 0)
								{
									elredorComboBox1.SelectedIndex = p;
									elredorRadioButton1.Checked = (sortItem.SortOrder == ElredorIndexListSortOrder.Ascending);
									break;
								}
								else if (q == 1)
								{
									elredorComboBox2.SelectedIndex = p;
									elredorRadioButton3.Checked = (sortItem.SortOrder == ElredorIndexListSortOrder.Ascending);
									break;
								}
								else if (q == 2)
								{
									elredorComboBox3.SelectedIndex = p;
									elredorRadioButton5.Checked = (sortItem.SortOrder == ElredorIndexListSortOrder.Ascending);
									break;
								}
								else if (q == 3)
								{
									elredorComboBox4.SelectedIndex = p; 
									elredorRadioButton7.Checked = (sortItem.SortOrder == ElredorIndexListSortOrder.Ascending);
									break;
								}
								else
								{
									break;
								}						
							}						
						}
					}
				}
			}
			finally
			{
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}	
		}

		private void elredorComboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{			
			if (elredorComboBox1.SelectedIndex > 0)
			{
				ElredorIndexListSortItem sortItem = (ElredorIndexListSortItem)elredorComboBox1.Items[elredorComboBox1.SelectedIndex];
				elredorRadioButton1.Checked = (sortItem.SortOrder == ElredorIndexListSortOrder.Ascending);

				elredorRadioButton1.Enabled = true;
				elredorRadioButton2.Enabled = true;
				elredorGroupBox2.Enabled = true;
			}
			else
			{
				elredorRadioButton1.Checked = true;
				
				elredorRadioButton1.Enabled = false;
				elredorRadioButton2.Enabled = false;
				
				elredorGroupBox2.Enabled = false;
				elredorComboBox2.SelectedIndex = 0;
			}
		}

		private void elredorComboBox2_SelectedIndexChanged(object sender, System.EventArgs e)
		{			
			if (elredorComboBox2.SelectedIndex > 0)
			{
				ElredorIndexListSortItem sortItem = (ElredorIndexListSortItem)elredorComboBox2.Items[elredorComboBox2.SelectedIndex];
				elredorRadioButton3.Checked = (sortItem.SortOrder == ElredorIndexListSortOrder.Ascending);

				elredorRadioButton3.Enabled = true;
				elredorRadioButton4.Enabled = true;
				elredorGroupBox3.Enabled = true;
			}
			else
			{
				elredorRadioButton3.Checked = true;

				elredorRadioButton3.Enabled = false;
				elredorRadioButton4.Enabled = false;

				elredorGroupBox3.Enabled = false;
				elredorComboBox3.SelectedIndex = 0;
			}
		}

		private void elredorComboBox3_SelectedIndexChanged(object sender, System.EventArgs e)
		{			
			if (elredorComboBox3.SelectedIndex > 0)
			{
				ElredorIndexListSortItem sortItem = (ElredorIndexListSortItem)elredorComboBox3.Items[elredorComboBox3.SelectedIndex];
				elredorRadioButton5.Checked = (sortItem.SortOrder == ElredorIndexListSortOrder.Ascending);

				elredorRadioButton5.Enabled = true;
				elredorRadioButton6.Enabled = true;
				elredorGroupBox4.Enabled = true;
			}
			else
			{
				elredorRadioButton5.Checked = true;

				elredorRadioButton5.Enabled = false;
				elredorRadioButton6.Enabled = false;

				elredorGroupBox4.Enabled = false;
				elredorComboBox4.SelectedIndex = 0;
			}
		}

		private void elredorComboBox4_SelectedIndexChanged(object sender, System.EventArgs e)
		{			
			if (elredorComboBox4.SelectedIndex > 0)
			{
				ElredorIndexListSortItem sortItem = (ElredorIndexListSortItem)elredorComboBox4.Items[elredorComboBox4.SelectedIndex];
				elredorRadioButton7.Checked = (sortItem.SortOrder == ElredorIndexListSortOrder.Ascending);

				elredorRadioButton7.Enabled = true;
				elredorRadioButton8.Enabled = true;
			}
			else
			{
				elredorRadioButton7.Checked = true;

				elredorRadioButton7.Enabled = false;
				elredorRadioButton8.Enabled = false;
			}
		}

		private void elredorButtonClearAll_Click(object sender, System.EventArgs e)
		{
			if (elredorComboBox1.SelectedIndex != 0)
				elredorComboBox1.SelectedIndex = 0;			
		}

		private void commandOk_Execute(object sender, ElredorCommandExecuteEventArgs e)
		{
			ElredorIndexListSortItem tmpItem		= ElredorIndexListSortItem.Empty;
			ElredorIndexListSortItem customSortItem = ElredorIndexListSortItem.Empty;

			if (elredorComboBox1.SelectedIndex > 0)
			{
				tmpItem					= (ElredorIndexListSortItem)elredorComboBox1.Items[elredorComboBox1.SelectedIndex];
				customSortItem			= ElredorIndexListSortItem.Empty;
				customSortItem.SortBy	= tmpItem.SortBy;
				customSortItem.SortOrder= elredorRadioButton1.Checked ? ElredorIndexListSortOrder.Ascending : ElredorIndexListSortOrder.Descending;
				customSortItem.Caption	= tmpItem.Caption;
				newCustomSortItems.Add(customSortItem);

				if (elredorComboBox2.SelectedIndex > 0)
				{
					tmpItem					= (ElredorIndexListSortItem)elredorComboBox2.Items[elredorComboBox2.SelectedIndex];
					customSortItem			= ElredorIndexListSortItem.Empty;
					customSortItem.SortBy	= tmpItem.SortBy;
					customSortItem.SortOrder= elredorRadioButton3.Checked ? ElredorIndexListSortOrder.Ascending : ElredorIndexListSortOrder.Descending;
					customSortItem.Caption	= tmpItem.Caption;
					newCustomSortItems.Add(customSortItem);

					if (elredorComboBox3.SelectedIndex > 0)
					{
						tmpItem					= (ElredorIndexListSortItem)elredorComboBox3.Items[elredorComboBox3.SelectedIndex];
						customSortItem			= ElredorIndexListSortItem.Empty;
						customSortItem.SortBy	= tmpItem.SortBy;
						customSortItem.SortOrder= elredorRadioButton5.Checked ? ElredorIndexListSortOrder.Ascending : ElredorIndexListSortOrder.Descending;
						customSortItem.Caption	= tmpItem.Caption;
						newCustomSortItems.Add(customSortItem);

						if (elredorComboBox4.SelectedIndex > 0)
						{
							tmpItem					= (ElredorIndexListSortItem)elredorComboBox4.Items[elredorComboBox4.SelectedIndex];
							customSortItem			= ElredorIndexListSortItem.Empty;
							customSortItem.SortBy	= tmpItem.SortBy;
							customSortItem.SortOrder= elredorRadioButton7.Checked ? ElredorIndexListSortOrder.Ascending : ElredorIndexListSortOrder.Descending;
							customSortItem.Caption	= tmpItem.Caption;
							newCustomSortItems.Add(customSortItem);
						}
					}
				}				
			}


            this.DialogResult = ElredorDialogResult.OK;
            Close();

			
		}
	}
	
}
