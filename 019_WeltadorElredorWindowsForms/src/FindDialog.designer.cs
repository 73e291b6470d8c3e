using System;
using System.ComponentModel;
using System.Drawing;
using Weltador.Elredor.ApplicationForms;
using Weltador.Elredor.Windows.Forms;
using Weltador.Elredor.Windows.Forms.CommonControls;

namespace Weltador.Elredor.Windows.Forms
{
	public class FindDialog : ElredorDialog
	{
		private ElredorPanel elredorPanel2;
		private ElredorPanel elredorPanel3;
		private ElredorLabel elredorLabel1;
		private ElredorTextBox tbxFindText;
        private System.ComponentModel.IContainer components = null;
		private ElredorIndexList owner;
        private ElredorIndexListItem[] items;
        private int prevTextFoundItem;
        private int prevTextFoundCell;
		private ElredorCheckBox cbxMatchCase;
		private ElredorCheckBox cbxMatchWholeWord;
		private ElredorCheckBox cbxHighlightAll;
		private bool found;
		private ElredorButton btnClose;
		private ElredorButton btnFindNext;
		private bool searchPositive;
        public event System.EventHandler SearchSuccess;
		private string searchText ="";
		private string searchTextUnchanged ="";

		public FindDialog(ElredorIndexList owner, string previousFoundText, Explorer.Interfaces.IElredorExplorer explorer):base(explorer)
		{
			InitializeComponent();
			Init(owner);
			tbxFindText.Text = previousFoundText;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        public ElredorIndexListItem FoundItem
        {
            get
            {
                return this.items[this.prevTextFoundItem];
            }
        }

        public int FoundIndex
        {
            get
            {
                return this.prevTextFoundItem;
            }
        }

		public bool MatchCase
		{
			get
			{
				return this.cbxMatchCase.Checked;
			}
		}

		public bool MatchWholeWord
		{
			get
			{
				return this.cbxMatchWholeWord.Checked;
			}
		}

		public bool HighlightAllOccurrences
		{
			get
			{
				return cbxHighlightAll.Checked;
			}
		}

		public bool SearchPositive
		{
			get
			{
				return searchPositive;
			}
		}

		public string SearchText
		{
			
			get
			{
				return searchTextUnchanged;
			}
		}

		protected override void OnClosing( CancelEventArgs e )
		{
			base.OnClosing (e);
            this.prevTextFoundItem = 0;
            this.prevTextFoundCell = 0;
		}

        protected void OnSearchSuccess()
		{
			if (SearchSuccess != null)
				this.SearchSuccess(this, System.EventArgs.Empty);
        }

		private void Init(ElredorIndexList owner)
		{
			this.items= new ElredorIndexListItem[owner.InternalItems.Count];
			owner.InternalItems.CopyTo(items);
			this.found = false;
			this.searchPositive = false;
		
			this.owner = owner;
			this.tbxFindText.Focus();
		}

		private void btnFindNext_Click(object sender, System.EventArgs e)
		{
      		if (searchText != tbxFindText.Text.Trim())
			{											 
				if(owner != null)
					owner.ClearSearchResults();			
				this.prevTextFoundItem = this.prevTextFoundCell = 0;
				searchPositive = false;
			}
			
		
			searchTextUnchanged = tbxFindText.Text.Trim();
			searchText = tbxFindText.Text.Trim();
			int lenSearch = searchText.Length;
			found = false;
			for (int i = this.prevTextFoundItem; i < this.items.Length; i++)
			{	
				if (!this.items[i].IsGroup)
				{						
					ElredorIndexListCellInstance[] cells = new ElredorIndexListCellInstance[items[i].CellInfo.Count];
					items[i].CellInfo.CopyTo(cells);

					int idx = -1;
					bool wholeWordChecked=false;

					for (int c = this.prevTextFoundCell; c < cells.Length; c++)
					{
						int startIdx = cells[c].LastFoundIndex > -1 ? cells[c].LastFoundIndex + lenSearch : 0;
						bool retry;
						do
						{
						retry = false;
						if (MatchCase)
						{
							idx = cells[c].FullText.IndexOf(searchText, startIdx);
						}
						else
						{
							idx = cells[c].FullText.ToUpper().IndexOf(searchText.ToUpper(), startIdx);
						}

						if(idx != -1 && MatchWholeWord)
						{
							if(idx == 0)
							{
								if(cells[c].FullText.Length > lenSearch)
								{
									wholeWordChecked = (cells[c].FullText.Substring(idx + lenSearch, 1) == " " || cells[c].FullText.Substring(idx + lenSearch, 1) == ".") ? true : false;
								}
								else
								{
									wholeWordChecked = true;
								}
							}
							else if(idx + lenSearch < cells[c].FullText.Length)
							{
								wholeWordChecked = (cells[c].FullText.Substring(idx -1, 1) == " " || cells[c].FullText.Substring(idx -1, 1) == ".") ? true : false;
								if (wholeWordChecked)
								{
									wholeWordChecked = (cells[c].FullText.Substring(idx + lenSearch, 1) == " " || cells[c].FullText.Substring(idx + lenSearch, 1) == ".") ? true : false;
								}
							}
							else
							{
								wholeWordChecked = (cells[c].FullText.Substring(idx - 1, 1) == " " || cells[c].FullText.Substring(idx - 1, 1) == ".") ? true : false;
							}
							retry = !wholeWordChecked && idx < cells[c].FullText.Length;
							startIdx = idx + 1;
							idx = wholeWordChecked ? idx : -1;
						}								
						} while (retry);
						if (idx > -1)
						{
							this.prevTextFoundItem = i;
							this.prevTextFoundCell = c;
							cells[c].SearchText = cells[c].FullText.Substring(idx, lenSearch);
							cells[c].LastFoundIndex = idx;
							cells[c].SearchTextCharRanges.Add(new CharacterRange(idx, searchText.Length));
							found = true;
							searchPositive = true;

							if (!this.HighlightAllOccurrences)
							{
								this.OnSearchSuccess();
								break;
							}
							else
							{
								this.items[i].InternalExpanded = true;
								// search the same cell again for further occurrences
								if (lenSearch > 0)
									c--;
							}
						}
					}
					if (found && !this.HighlightAllOccurrences)
					{
						break;
					}
				}
				prevTextFoundCell = 0;
			}
			if (!this.SearchPositive)
			{
                ElredorMessageBox.Show(Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.FindTextMessageSearchUnsuccessful, (System.Windows.Forms.IWin32Window)null);
			}
			else if (!found)
			{				
				if (ElredorMessageBox.Show(string.Format(Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.FindTextSearchComplete, searchText), 
						System.Windows.Forms.MessageBoxButtons.YesNo, 
                        System.Windows.Forms.MessageBoxIcon.Question, 
                        System.Windows.Forms.MessageBoxDefaultButton.Button2, null) == System.Windows.Forms.DialogResult.No)
					return;				
				
				if(owner != null)
					owner.ClearSearchResults();			
				this.prevTextFoundItem = this.prevTextFoundCell = 0;
				btnFindNext_Click(sender, e);
			}
			else
			{
                if (HighlightAllOccurrences)
                {
                    this.OnSearchSuccess();
                }
			}
			
		}
        
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated (e);
            tbxFindText.Focus();
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FindDialog));
            this.elredorPanel2 = new ElredorPanel();
            this.tbxFindText = new ElredorTextBox();
            this.elredorLabel1 = new ElredorLabel();
            this.elredorPanel3 = new ElredorPanel();
            this.cbxHighlightAll = new ElredorCheckBox();
            this.cbxMatchWholeWord = new ElredorCheckBox();
            this.cbxMatchCase = new ElredorCheckBox();
            this.btnFindNext = new ElredorButton();
            this.btnClose = new ElredorButton();
            this.panelBase.SuspendLayout();
            this.dialogButtonsPanel.SuspendLayout();
            this.elredorPanel2.SuspendLayout();
            this.elredorPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBase
            // 
            this.panelBase.Controls.Add(this.elredorPanel3);
            this.panelBase.Controls.Add(this.elredorPanel2);
            resources.ApplyResources(this.panelBase, "panelBase");
            // 
            // dialogButtonsPanel
            // 
            this.dialogButtonsPanel.Controls.Add(this.btnClose);
            this.dialogButtonsPanel.Controls.Add(this.btnFindNext);
            resources.ApplyResources(this.dialogButtonsPanel, "dialogButtonsPanel");
            this.elredorDialogCommandManager.Components.Add(this.btnClose);
            this.elredorDialogCommandManager.Components.Add(this.btnFindNext);
            // 
            // elredorPanel2
            // 
            this.elredorPanel2.Controls.Add(this.tbxFindText);
            this.elredorPanel2.Controls.Add(this.elredorLabel1);
            resources.ApplyResources(this.elredorPanel2, "elredorPanel2");
            this.elredorPanel2.Name = "elredorPanel2";
            // 
            // tbxFindText
            // 
            resources.ApplyResources(this.tbxFindText, "tbxFindText");
            this.tbxFindText.Name = "tbxFindText";
            // 
            // elredorLabel1
            // 
            this.elredorLabel1.AutoHandleUpdatable = true;
            resources.ApplyResources(this.elredorLabel1, "elredorLabel1");
            this.elredorLabel1.Name = "elredorLabel1";
            this.elredorLabel1.OwnerControl = this.tbxFindText;
            this.elredorLabel1.Updatable = false;
            // 
            // elredorPanel3
            // 
            this.elredorPanel3.Controls.Add(this.cbxHighlightAll);
            this.elredorPanel3.Controls.Add(this.cbxMatchWholeWord);
            this.elredorPanel3.Controls.Add(this.cbxMatchCase);
            resources.ApplyResources(this.elredorPanel3, "elredorPanel3");
            this.elredorPanel3.Name = "elredorPanel3";
            // 
            // cbxHighlightAll
            // 
            resources.ApplyResources(this.cbxHighlightAll, "cbxHighlightAll");
            this.cbxHighlightAll.Name = "cbxHighlightAll";
            // 
            // cbxMatchWholeWord
            // 
            resources.ApplyResources(this.cbxMatchWholeWord, "cbxMatchWholeWord");
            this.cbxMatchWholeWord.Name = "cbxMatchWholeWord";
            // 
            // cbxMatchCase
            // 
            resources.ApplyResources(this.cbxMatchCase, "cbxMatchCase");
            this.cbxMatchCase.Name = "cbxMatchCase";
            // 
            // btnFindNext
            // 
            resources.ApplyResources(this.btnFindNext, "btnFindNext");
            this.btnFindNext.Name = "btnFindNext";
            this.btnFindNext.Click += new System.EventHandler(this.btnFindNext_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            // 
            // FindDialog
            // 
            this.AcceptButton = this.btnFindNext;
            resources.ApplyResources(this, "$this");
            this.ButtonStyle = Weltador.Elredor.Windows.Forms.ElredorButtonStyle.None;
            this.CancelButton = this.btnClose;
            this.HorizontalAlignment = false;
            this.Name = "FindDialog";
            this.panelBase.ResumeLayout(false);
            this.dialogButtonsPanel.ResumeLayout(false);
            this.elredorPanel2.ResumeLayout(false);
            this.elredorPanel2.PerformLayout();
            this.elredorPanel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
