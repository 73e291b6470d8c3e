/*
 * A Windows Forms user control that loads an XML package into a shared BusinessObjectManager and
 * shows it for browsing and editing. Each load makes a new XmlSerialization on that manager and
 * calls Open and then Serialize. loadTree then builds one tree node per business object or
 * relation type, with the instance array in the node's Tag. Selecting a node fills listViewData,
 * and array properties get their own tab pages, which are filled when a row is selected.
 * Double-clicking a cell overlays a TextBox whose LostFocus writes the value back. The enabled
 * state of llSaveChanges is the unsaved-changes flag that the save link and SaveOnExit read.
 * JobDriver, Translator and then Initialize must be set up before the links are used.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Weltador.Application.PlantDesign.Instance;
using Weltador.Application.PlantDesign.XmlLocalization;

using Weltador.Application.PlantDesign.Driver;
using Weltador.Application.PlantDesign.XmlSerialization;

using Weltador.Application.PlantDesign.Schema;

namespace Weltador.Application.PlantDesign.Migration
{
	/// <summary>
	/// The layout is a link bar docked at the top, the tree docked left, and the data list filling
	/// the rest above a tab control docked at the bottom.
	/// </summary>
	public class InstanceView : System.Windows.Forms.UserControl
	{
		#region Fields
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.LinkLabel llLoad;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Assigned only on the first Initialize call; later calls keep the first schema.
		/// </summary>
		private Weltador.Application.PlantDesign.Schema.AISchema schema;
		private Weltador.Application.PlantDesign.Driver.JobDriver jobDriver;
		private Weltador.Application.PlantDesign.XmlLocalization.LocalizeEngine translator;
		private System.Windows.Forms.Splitter splitter2;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.LinkLabel llLoadCurrent;
		/// <summary>
		/// Created once by Initialize and reused by every load, so each new XmlSerialization fills
		/// the same manager that the tree and lists read.
		/// </summary>
		private Weltador.Application.PlantDesign.Instance.BusinessObjectManager businessObjectManager;
		/// <summary>
		/// Replaced on every load or discard; the save path calls Deserialize and SaveAs on
		/// whichever instance was created last.
		/// </summary>
		private Weltador.Application.PlantDesign.XmlSerialization.XmlSerialization xmlSerialization;
		/// <summary>
		/// Set to "Current" by the load-current link and to "NotCurrent" by the file dialog;
		/// SaveOnExit uses it to choose the root label when it reloads.
		/// </summary>
		private string currentFile = "";
		/// <summary>
		/// The file that saving writes to and that discarding reloads: either the picked file or
		/// the default job's Export.xml.
		/// </summary>
		private string currentFilePathName;
		/// <summary>
		/// Colours the target cell of a relation whose related object does not exist.
		/// </summary>
		private Color localValueColor = Color.Red;
		private Color isImportedColor = Color.LightSteelBlue;
		/// <summary>
		/// Passed as nShowCmd; in Win32, 1 asks for a normal, non-maximized window.
		/// </summary>
		private const int WIN_NORMAL=1;
		
		/// <summary>
		/// Opens a file with its associated application; lpDirectory supplies the working directory
		/// that a relative lpFile is resolved against.
		/// </summary>
		[DllImport("shell32.dll", EntryPoint="ShellExecute")]
		public static extern IntPtr ShellExecute([In] IntPtr hwnd, 
			[In, MarshalAs(UnmanagedType.LPTStr)] String lpOperation,
			[In, MarshalAs(UnmanagedType.LPTStr)] String lpFile,
			[In, MarshalAs(UnmanagedType.LPTStr)] String lpParameters,  
			[In, MarshalAs(UnmanagedType.LPTStr)] String lpDirectory,
			int nShowCmd);
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.LinkLabel llSaveChanges;
		private System.Windows.Forms.LinkLabel llReplace;
		private System.Windows.Forms.ListView listViewData;

		public delegate void ActiveHelpHandler(object sender, string name);
		private ActiveHelpHandler helpKeyWordSetter;
		/// <summary>
		/// Lock-free add and remove: each loop retries until CompareExchange finds the field
		/// unchanged since it was read, so a concurrent subscribe or unsubscribe is not lost.
		/// </summary>
		public event ActiveHelpHandler HelpKeyWordSetter
		{
			add 
			{
				ActiveHelpHandler oldHandler;
				ActiveHelpHandler newHandler;
				
				do
				{
					oldHandler =  helpKeyWordSetter;
					// Combine with a null old handler returns value itself, so the first
					// subscription needs no special case.
					newHandler = (ActiveHelpHandler)System.Delegate.Combine(oldHandler, value);
				}
				while ((object)oldHandler != (object)System.Threading.Interlocked.CompareExchange(ref helpKeyWordSetter, newHandler, oldHandler));
			}
			remove 
			{
				ActiveHelpHandler oldHandler;
				ActiveHelpHandler newHandler;
				
				do
				{
					oldHandler =  helpKeyWordSetter;
					newHandler = (ActiveHelpHandler)System.Delegate.Remove(oldHandler, value);
				}
				while ((object)oldHandler != (object)System.Threading.Interlocked.CompareExchange(ref helpKeyWordSetter, newHandler, oldHandler));
			}
		}
		#endregion
		#region Constructor and Destructor
		/// <summary>
		/// Only builds the controls. The JobDriver and Translator setters and Initialize have to
		/// run afterwards, because most handlers dereference them.
		/// </summary>
		public InstanceView()
		{
			InitializeComponent();
		}


		/// <summary>
		/// components owns imageList1, so disposing it releases the image list; the child controls
		/// are disposed through base.Dispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);		
        }

		#endregion
		#region Windows Form Control Creation

		#region Windows Form Designer generated code
		/// <summary>
		/// Docked controls are laid out from the last added to the first, so panel2 (Fill) is added
		/// first and takes the space left by panel3, treeView1 and splitter1. Most MouseEnter
		/// events go to Form_Click so that hovering updates the help keyword.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InstanceView));
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.listViewData = new System.Windows.Forms.ListView();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.splitter2 = new System.Windows.Forms.Splitter();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.panel3 = new System.Windows.Forms.Panel();
			this.llReplace = new System.Windows.Forms.LinkLabel();
			this.llSaveChanges = new System.Windows.Forms.LinkLabel();
			this.llLoadCurrent = new System.Windows.Forms.LinkLabel();
			this.llLoad = new System.Windows.Forms.LinkLabel();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			
			// panel1
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Controls.Add(this.splitter1);
			this.panel1.Controls.Add(this.treeView1);
			this.panel1.Controls.Add(this.panel3);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(584, 440);
			this.panel1.TabIndex = 0;

			// panel2
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel2.Controls.Add(this.listViewData);
			this.panel2.Controls.Add(this.splitter2);
			this.panel2.Controls.Add(this.tabControl1);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(204, 32);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(380, 408);
			this.panel2.TabIndex = 7;

			// listViewData
			this.listViewData.AllowColumnReorder = true;
			this.listViewData.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.listViewData.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewData.FullRowSelect = true;
			this.listViewData.GridLines = true;
			this.listViewData.HideSelection = false;
			this.listViewData.Location = new System.Drawing.Point(0, 0);
			this.listViewData.Name = "listViewData";
			this.listViewData.Size = new System.Drawing.Size(378, 202);
			this.listViewData.SmallImageList = this.imageList1;
			this.listViewData.TabIndex = 0;
			this.listViewData.UseCompatibleStateImageBehavior = false;
			this.listViewData.View = System.Windows.Forms.View.Details;
			this.listViewData.DoubleClick += new System.EventHandler(this.listViewData_DoubleClick);
			this.listViewData.SelectedIndexChanged += new System.EventHandler(this.listViewData_SelectedIndexChanged);
			this.listViewData.MouseEnter += new System.EventHandler(this.Form_Click);
			this.listViewData.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView_ColumnClick);

			// imageList1
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");

			// splitter2
			this.splitter2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter2.Location = new System.Drawing.Point(0, 202);
			this.splitter2.Name = "splitter2";
			this.splitter2.Size = new System.Drawing.Size(378, 4);
			this.splitter2.TabIndex = 1;
			this.splitter2.TabStop = false;
			this.splitter2.Click += new System.EventHandler(this.Form_Click);
			this.splitter2.MouseEnter += new System.EventHandler(this.Form_Click);

			// tabControl1
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tabControl1.ImageList = this.imageList1;
			this.tabControl1.Location = new System.Drawing.Point(0, 206);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(378, 200);
			this.tabControl1.TabIndex = 2;
			this.tabControl1.MouseEnter += new System.EventHandler(this.Form_Click);

			// splitter1
			this.splitter1.Location = new System.Drawing.Point(200, 32);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(4, 408);
			this.splitter1.TabIndex = 6;
			this.splitter1.TabStop = false;
			this.splitter1.MouseEnter += new System.EventHandler(this.Form_Click);

			// treeView1
			this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.treeView1.Dock = System.Windows.Forms.DockStyle.Left;
			this.treeView1.FullRowSelect = true;
			this.treeView1.HideSelection = false;
			this.treeView1.Location = new System.Drawing.Point(0, 32);
			this.treeView1.Name = "treeView1";
			this.treeView1.Size = new System.Drawing.Size(200, 408);
			this.treeView1.TabIndex = 4;
			this.treeView1.MouseEnter += new System.EventHandler(this.Form_Click);
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);

			// panel3
			this.panel3.Controls.Add(this.llReplace);
			this.panel3.Controls.Add(this.llSaveChanges);
			this.panel3.Controls.Add(this.llLoadCurrent);
			this.panel3.Controls.Add(this.llLoad);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(584, 32);
			this.panel3.TabIndex = 5;
			this.panel3.Click += new System.EventHandler(this.Form_Click);
			this.panel3.MouseEnter += new System.EventHandler(this.Form_Click);

			// llReplace
			this.llReplace.Location = new System.Drawing.Point(480, 8);
			this.llReplace.Name = "llReplace";
			this.llReplace.Size = new System.Drawing.Size(96, 16);
			this.llReplace.TabIndex = 3;
			this.llReplace.TabStop = true;
			this.llReplace.Text = "Replace...";
			this.llReplace.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llReplace_LinkClicked);
			// 
			// llSaveChanges
			// 
			this.llSaveChanges.Enabled = false;
			this.llSaveChanges.Location = new System.Drawing.Point(370, 8);
			this.llSaveChanges.Name = "llSaveChanges";
			this.llSaveChanges.Size = new System.Drawing.Size(104, 16);
			this.llSaveChanges.TabIndex = 2;
			this.llSaveChanges.TabStop = true;
			this.llSaveChanges.Text = "Save changes";
			this.llSaveChanges.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llSaveChanges_LinkClicked);
			// 
			// llLoadCurrent
			// 
			this.llLoadCurrent.Enabled = false;
			this.llLoadCurrent.Location = new System.Drawing.Point(8, 8);
			this.llLoadCurrent.Name = "llLoadCurrent";
			this.llLoadCurrent.Size = new System.Drawing.Size(180, 16);
			this.llLoadCurrent.TabIndex = 1;
			this.llLoadCurrent.TabStop = true;
			this.llLoadCurrent.Text = "Load Current Integration Package";
			this.llLoadCurrent.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llLoadCurrent_LinkClicked);
			// 
			// llLoad
			// 
			this.llLoad.Location = new System.Drawing.Point(192, 8);
			this.llLoad.Name = "llLoad";
			this.llLoad.Size = new System.Drawing.Size(168, 16);
			this.llLoad.TabIndex = 0;
			this.llLoad.TabStop = true;
			this.llLoad.Text = "Load Integration Package...";
			this.llLoad.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llLoad_LinkClicked);

			// InstanceView
			this.Controls.Add(this.panel1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "InstanceView";
			this.Size = new System.Drawing.Size(584, 440);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		#endregion
		#region Component event handlers
		/// <summary>
		/// On any connection change the views are cleared, saving is disabled and the Export.xml
		/// path is recomputed. The load-current link is enabled only when a connection exists and
		/// that file is present.
		/// </summary>
		private void jobDriver_ConnectionChanged(object sender, System.EventArgs e)
		{
			treeView1.Nodes.Clear();
			listViewData.Clear();
			tabControl1.TabPages.Clear();
			llSaveChanges.Enabled = false;
			SetCurrentIntegrationPackage();
			if(this.jobDriver.Connection !=null)
			{
				if(!System.IO.File.Exists(currentFilePathName))
				{
					llLoadCurrent.Enabled = false;
				}
				else
				{
					llLoadCurrent.Enabled = true;
				}
			}
			else
			{
				llLoadCurrent.Enabled = false;
			}
		}

		/// <summary>
		/// Clears the views and drops the unsaved flag, then recomputes the Export.xml path for the
		/// new default job.
		/// </summary>
		private void jobDriver_DefaultJobChanged(object sender, System.EventArgs e)
		{
			
			treeView1.Nodes.Clear();
			listViewData.Clear();
			tabControl1.TabPages.Clear();
			llSaveChanges.Enabled = false;
			SetCurrentIntegrationPackage();
		}
		#endregion
		#region Form Event Handlers
		
		/// <summary>
		/// Lets the user pick any XML package, starting in the job driver's default folder, and
		/// loads it into the shared manager.
		/// </summary>
		private void llLoad_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			OnActiveHelpChange("ViewIntegrationPackage");
			
			System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
			openFileDialog.Title = translator.GetTermValue("OpenFileDialog.LoadPkg.Title");
			openFileDialog.Filter = "XML Files|*.xml";
			openFileDialog.InitialDirectory = jobDriver.DefaultFilePath;
			openFileDialog.DefaultExt = "xml";
			openFileDialog.CheckFileExists = true;
			if(openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				// Cleared before loading because the reload replaces the data that any pending
				// edits referred to.
				this.llSaveChanges.Enabled = false;
				xmlSerialization = new Weltador.Application.PlantDesign.XmlSerialization.XmlSerialization();
				xmlSerialization.BusinessObjectManager=businessObjectManager;
				if(xmlSerialization.Open(openFileDialog.FileName))
				{
					xmlSerialization.Serialize();
					loadTree(openFileDialog.FileName);
				}
				else
				{
					System.Windows.Forms.MessageBox.Show(this.translator.LoadString("TEXT_ERROR_LOAD_XML_LONG"),
						this.translator.LoadString("TEXT_ERROR_LOAD_XML"),
						MessageBoxButtons.OK,
						MessageBoxIcon.Hand);
				}
				// Recorded whether or not Open succeeded, so a later save or discard targets the
				// picked file.
				currentFilePathName = openFileDialog.FileName;
				currentFile="NotCurrent";
			}
		}

		private void llLoadCurrent_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			OnActiveHelpChange("ViewIntegrationPackage");
			llSaveChanges.Enabled=false;

			xmlSerialization = new Weltador.Application.PlantDesign.XmlSerialization.XmlSerialization();
			xmlSerialization.BusinessObjectManager=businessObjectManager;
			// For export path C:\Exp and job J1 this gives "C:\Exp\J1\" and then
			// "C:\Exp\J1\\Export.xml".
			string strPath = this.jobDriver.GetValidFilePath(FilePath.ExportPath)+"\\"+jobDriver.DefaultJob+"\\";
			currentFilePathName = strPath+"\\Export.xml";
			currentFile="Current";
			if(xmlSerialization.Open(currentFilePathName))
			{
				xmlSerialization.Serialize();
				// The root node is labelled with the job name rather than the file path.
				loadTree(jobDriver.DefaultJob);
			}
			else
			{	
				System.Windows.Forms.MessageBox.Show(this.translator.LoadString("TEXT_ERROR_LOAD_XML_LONG"),
					this.translator.LoadString("TEXT_ERROR_LOAD_XML"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// The sorter is removed before items are cleared, so rebuilding with new columns does not
		/// sort against the old column index. The root and category nodes have no Tag and leave the
		/// views empty.
		/// </summary>
		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			OnActiveHelpChange("ViewIntegrationPackage");
			listViewData.ListViewItemSorter = null;
			listViewData.Sorting = SortOrder.None;

			listViewData.Items.Clear();
			listViewData.Columns.Clear();
			tabControl1.TabPages.Clear();
			if(e.Node.Tag==null){return;}
			// Relation arrays are tested first so that relation nodes get the layout with source
			// and target columns.
			if(e.Node.Tag is BusinessObjectRelationInstance[])
			{
				loadBusinessObjectRelationView((BusinessObjectRelationInstance[])e.Node.Tag);
			}
			else if(e.Node.Tag is BusinessObjectInstance[])
			{
				loadBusinessObjectView((BusinessObjectInstance[])e.Node.Tag);
				// Keeps the label text before the count, so "Object Technical Specification(12)"
				// matches the first case. These cases only fire when the translation produces
				// these exact texts.
				switch(e.Node.Text.Split(new char[]{'('})[0])
				{
					case "Object Technical Specification":
						// Adds a description column at index 3 of the TechnicalAttributeValues
						// tab; AddDataToColumn fills the matching sub-item 3 later.
						this.loadExtraColumnToTabPage(businessObjectManager,"TechnicalAttributeValues", translator.LoadString("TEXT_ATTR_DESC"),
							"3","TechnicalAttributeDefinition","Description");
						break;
					case "Design Part Technical Specification":
						this.loadExtraColumnToTabPage(businessObjectManager,"TechnicalAttributeValues", translator.LoadString("TEXT_ATTR_DESC"),
							"3","TechnicalAttributeDefinition","Description");
						break;
				}
			}
		}

		/// <summary>
		/// Shared by the tab list views. Any order other than Ascending, including None after a
		/// reset, becomes Ascending, so clicks alternate ascending and descending.
		/// </summary>
		private void listView_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			ListView lView = ((ListView)sender);
			lView.SuspendLayout();
			if(lView.Sorting == SortOrder.Ascending)
				lView.Sorting = SortOrder.Descending;
			else
				lView.Sorting = SortOrder.Ascending;
			lView.ListViewItemSorter = new ListViewColumnSorter(e.Column, lView.Sorting);
			lView.Sort();
			lView.ResumeLayout();
		}
		
		/// <summary>
		/// Only Document instances react. Their Name property is handed to the shell as a file name
		/// relative to the job's export folder.
		/// </summary>
		private void listView_DoubleClick(object sender, System.EventArgs e)
		{
			ListView lView = ((ListView)sender);
			if(lView.SelectedItems.Count > 0)
			{
				BusinessObjectInstance instance =(BusinessObjectInstance)lView.SelectedItems[0].Tag;
				if(instance.BusinessObjectType.Type == AIBusinessObjectType.Document)
				{
					string strPath=this.jobDriver.GetValidFilePath(FilePath.ExportPath)+"\\"+jobDriver.DefaultJob+"\\";
					string sExt = (instance.Properties["Name"]).ToString();
					if(sExt.Length > 0)
					{
						
						int i=(int)InstanceView.ShellExecute(this.Handle,"open",sExt,"",strPath,WIN_NORMAL);
					}
				}
			}
		}

		#region Edit methods
		
		/// <summary>
		/// For each array property of the selected row, finds the tab page named after that
		/// property and refills its list from the property's collection.
		/// </summary>
		private void listViewData_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(listViewData.SelectedItems.Count < 1){return;}
			BusinessObjectInstance instance = (BusinessObjectInstance)listViewData.SelectedItems[0].Tag;
			foreach(BusinessObjectPropertyInstance property in instance.Properties)
			{
				if(property.Property.IsArray)
				{
					foreach(TabPage tabPage in tabControl1.TabPages)
					{
						if(!property.Property.Name.Equals(tabPage.Name)){
							continue;
						}
						else{
							ListView lView = (ListView)tabPage.Tag;
							lView.SmallImageList = imageList1;
							lView.Items.Clear();
							BusinessObjectInstanceCollection instances = (BusinessObjectInstanceCollection)property.Value;
							// A null collection leaves the page empty and stops searching the
							// other pages.
							if(instances == null){break;}
							foreach(BusinessObjectInstance listInstance in instances)
							{
								// The image index is the numeric import state, so the state values
								// must stay within the images in imageList1.
								System.Windows.Forms.ListViewItem lViewItem = 
									new System.Windows.Forms.ListViewItem(translator.LoadString("AIBusinessObjectImportState." +listInstance.ImportState.ToString()), 
									(int)listInstance.ImportState);
								lViewItem.SubItems.Add(translator.LoadString("AIBusinessObjectState." + listInstance.State.ToString()));

								foreach(BusinessObjectPropertyInstance listProperty in listInstance.Properties)
								{
									lViewItem.SubItems.Add(listProperty.GetUserFriendlyName(businessObjectManager));
								}
								// Keyed on the selected parent's type. Tab rows hold import state,
								// state and then the child's properties, so SubItems[2] is the
								// child's first property, and the lookup uses that value.
								AddDataToColumn(businessObjectManager,instance,lViewItem);
								lView.Items.Add(lViewItem);
								lViewItem.Tag = listInstance;
							}
							// Page names are unique per property, so the search stops at the first
							// match.
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// The same ascending and descending toggle as listView_ColumnClick, bound directly to
		/// listViewData.
		/// </summary>
		private void listViewData_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			listViewData.SuspendLayout();
			if(listViewData.Sorting == SortOrder.Ascending)
				listViewData.Sorting = SortOrder.Descending;
			else
				listViewData.Sorting = SortOrder.Ascending;

			listViewData.ListViewItemSorter = new ListViewColumnSorter(e.Column, listViewData.Sorting);
			listViewData.Sort();
			listViewData.ResumeLayout();
		}

		private void listViewData_DoubleClick(object sender, System.EventArgs e)
		{
			// MousePosition is in screen coordinates, so it is converted to list-client
			// coordinates before hit testing.
			System.Drawing.Point p = listViewData.PointToClient(Control.MousePosition);
			ListViewItem item = null;
			int iSubItem = GetSubItemAt(p.X,p.Y,out item);
			// item is null when the click falls outside every row; a click past the last column
			// gives -1, which CheckEdit ignores.
			if(item!=null)
			{
				CheckEdit(item,iSubItem);
			}

		}

		/// <summary>
		/// Ends an edit started by EditSubItem: it commits the text to the property and sets the
		/// unsaved flag.
		/// </summary>
		private void textBox_LostFocus(object sender, System.EventArgs e)
		{
			TextBox textBox = (TextBox)sender;
			// Detached first so that this handler runs only once for each edit box.
			textBox.LostFocus -= new EventHandler(this.textBox_LostFocus);
			PropertyEdit propertyEdit = (PropertyEdit)textBox.Tag;
			propertyEdit.property.Value = textBox.Text;
			// The cell shows property.ToString() rather than the raw text, so it reflects how the
			// property itself renders the assigned value.
			propertyEdit.item.SubItems[propertyEdit.iSubItem].Text = propertyEdit.property.ToString();
			llSaveChanges.Enabled = true;
			listViewData.Controls.Remove(textBox);
		}
		#endregion Edit methods

		/// <summary>
		/// Deserialize runs before SaveAs on the serializer from the last load, so edits made
		/// through the shared manager are written to currentFilePathName.
		/// </summary>
		private void llSaveChanges_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			OnActiveHelpChange("ViewIntegrationPackage");
			xmlSerialization.Deserialize();
			xmlSerialization.SaveAs(currentFilePathName);
			llSaveChanges.Enabled = false;
		}

		/// <summary>
		/// The dialog works directly on the shared manager and listViewData. A Yes result marks the
		/// data as changed and replays AfterSelect on the selected node to rebuild the list.
		/// </summary>
		private void llReplace_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			OnActiveHelpChange("ViewIntegrationPackage");
			SearchReplace searchReplace = new SearchReplace();
			searchReplace.Translator = this.translator;
			searchReplace.BusinessObjectManager = this.businessObjectManager;
			searchReplace.ListView = this.listViewData;
			searchReplace.JobDriver = this.JobDriver;
			if(searchReplace.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
			{
				llSaveChanges.Enabled = true;
				this.treeView1_AfterSelect(this,new TreeViewEventArgs(treeView1.SelectedNode,TreeViewAction.ByMouse));
			}
		}
		#endregion
		#region Helpers
		
		/// <summary>
		/// Wired to Click and MouseEnter of several child controls, so moving over the view reports
		/// its help keyword.
		/// </summary>
		private void Form_Click(object sender, System.EventArgs e)
		{
			OnActiveHelpChange("ViewIntegrationPackage");
		}

		/// <summary>
		/// Notifies subscribers about a change within active help.
		/// </summary>
		/// <param name="name">The new helptopics name.</param>
		private void OnActiveHelpChange(string name)
		{
			// Raises HelpKeyWordSetter with this control as sender; nothing happens when there are
			// no subscribers.
			if(helpKeyWordSetter!= null)
			{
			helpKeyWordSetter(this,name);
			}
		}


		#region Information handling methods
		
		/// <summary>
		/// Builds the root, two untagged category nodes, and one child per type labelled
		/// "TranslatedName(count)", for example "Pump(3)". AfterSelect splits on '(' to recover the
		/// name.
		/// </summary>
		private void loadTree(string Name)
		{
			treeView1.Nodes.Clear();
			listViewData.Clear();
			tabControl1.TabPages.Clear();
			TreeNode root = treeView1.Nodes.Add(Name);
			TreeNode boNode = root.Nodes.Add(translator.LoadString("TEXT_BO"));
			TreeNode borNode = root.Nodes.Add(translator.LoadString("TEXT_BO_RELATIONS"));
			AIBusinessObjectType[] bot;

			bot = businessObjectManager.BusinessObjects.BusinessObjectTypes;
			for(int i = 0; i < bot.Length;i++)
			{
				BusinessObjectInstance[] instances= businessObjectManager.BusinessObjects[bot[i]];
				string name = translator.GetTermValue("AIBOType." + bot[i]) ;
				TreeNode node = new TreeNode(name + "(" + instances.Length.ToString() + ")");
				// AfterSelect reads this array back; an empty type still gets a node, labelled
				// with count 0.
				node.Tag = instances; 
				boNode.Nodes.Add(node);
			}
			bot = businessObjectManager.BusinessObjectRelations.BusinessObjectTypes;
			for(int i = 0; i < bot.Length;i++)
			{
				BusinessObjectRelationInstance[] instances= businessObjectManager.BusinessObjectRelations[bot[i]];
				string name = translator.GetTermValue("AIBORType." + bot[i]) ;
				TreeNode node = new TreeNode(name + "(" + instances.Length.ToString() + ")");
				node.Tag = instances; 
				borNode.Nodes.Add(node);
			}
		}
		
		/// <summary>
		/// The columns come from the first instance's type, so the array needs at least one element
		/// and a single type. Property j lands in sub-item j+3, after import state, ID and state.
		/// </summary>
		private void loadBusinessObjectView(BusinessObjectInstance[] instances)
		{
			loadListHeaders(instances[0].BusinessObjectType,false);
			string value = "";
			for(int i = 0; i < instances.Length;i++)
			{
				BusinessObjectInstance instance = instances[i];
				ListViewItem lViewItem = new System.Windows.Forms.ListViewItem( translator.LoadString("AIBusinessObjectImportState." +instance.ImportState.ToString()),(int)instance.ImportState);
				// Needed so that a single sub-item can get its own ForeColor below.
				lViewItem.UseItemStyleForSubItems=false;
				listViewData.Items.Add(lViewItem);
				lViewItem.SubItems.Add(instance.BusinessObjectID);
				lViewItem.SubItems.Add(translator.LoadString("AIBusinessObjectState." + instance.State.ToString()));
				for(int j = 0; j < ((BusinessObjectPropertyInstanceCollection)instance.Properties).Count;j++)
				{
					BusinessObjectPropertyInstance property = instance.Properties[j];
					value = property.GetUserFriendlyName(businessObjectManager);
					
					// A value such as "P-101##Business object not found!##" is shown as "P-101" in
					// red.
					if(value.EndsWith("##Business object not found!##"))
					{
						lViewItem.SubItems.Add(value.Substring(0,value.Length-"##Business object not found!##".Length));
						lViewItem.SubItems[j + 3].ForeColor = Color.Red;
					}
					else
					{
						lViewItem.SubItems.Add(value);
					}

				}
				lViewItem.Tag = instance;
			}
		}
		
		/// <summary>
		/// Sub-item layout is import state 0, ID 1, state 2, source 3, target 4, and properties
		/// from 5; CheckEdit relies on these positions.
		/// </summary>
		private void loadBusinessObjectRelationView(BusinessObjectRelationInstance[] instances)
		{
			loadListHeaders(((BusinessObjectInstance)instances[0]).BusinessObjectType,true);
			
			for(int i = 0; i < instances.Length;i++)
			{
				BusinessObjectRelationInstance instance = instances[i];
				ListViewItem lViewItem = listViewData.Items.Add(translator.LoadString("AIBusinessObjectImportState." + ((BusinessObjectInstance)instance).ImportState.ToString()) ,(int)((BusinessObjectInstance)instance).ImportState) ;
				
				Color orgColor;
				Color backColor;
				orgColor = lViewItem.BackColor;
				backColor = orgColor;
				lViewItem.BackColor = backColor;
				
				lViewItem.SubItems.Add(((BusinessObjectInstance)instance).BusinessObjectID, lViewItem.ForeColor, backColor, lViewItem.Font);
				lViewItem.SubItems.Add(translator.LoadString("AIBusinessObjectState." + ((BusinessObjectInstance)instance).State.ToString()), lViewItem.ForeColor, backColor, lViewItem.Font);
				lViewItem.SubItems.Add(instance.Source.GetUserFriendlyName(businessObjectManager), lViewItem.ForeColor, backColor, lViewItem.Font);	
				if(instance.Target.RelatedObjectExist(businessObjectManager))
				{
					lViewItem.SubItems.Add(instance.Target.GetUserFriendlyName(businessObjectManager), lViewItem.ForeColor, backColor, lViewItem.Font);	
				}
				else
				{
					// Turned off only for rows with a missing target, so that the red ForeColor on
					// that cell takes effect.
					lViewItem.UseItemStyleForSubItems=false;
					lViewItem.SubItems.Add(instance.Target.GetUserFriendlyName(businessObjectManager), localValueColor, backColor, lViewItem.Font);	
				}
				foreach(BusinessObjectPropertyInstance property in instance.Properties)
				{
					lViewItem.SubItems.Add(property.GetUserFriendlyName(businessObjectManager), lViewItem.ForeColor, backColor, lViewItem.Font);
				}
				lViewItem.Tag = instance;
			}
		}

		/// <summary>
		/// The ID column is 1 pixel wide, which keeps it nearly hidden while preserving index 1, so
		/// sub-item and column indices stay aligned. Array properties get a tab page instead of a
		/// column.
		/// </summary>
		private void loadListHeaders(AIBusinessObject businessObject,bool isRelation)
		{

			listViewData.Columns.Add(translator.LoadString("TEXT_COL_HEADER_IMPORTSTATUS"), 75, HorizontalAlignment.Left);
			listViewData.Columns.Add(translator.LoadString("TEXT_COL_HEADER_ID"), 1, HorizontalAlignment.Left);
			listViewData.Columns.Add(translator.LoadString("TEXT_COL_HEADER_STATE"), 75, HorizontalAlignment.Left);	
			if(isRelation)
			{
				listViewData.Columns.Add(translator.LoadString("TEXT_COL_HEADER_SOURCE"), 100, HorizontalAlignment.Left);
				listViewData.Columns.Add(translator.LoadString("TEXT_COL_HEADER_TARGET"), 100, HorizontalAlignment.Left);
			}
			string colName;
			foreach(AIProperty property in businessObject.Properties)
			{
				if(!property.IsArray)
				{
					colName = businessObject.Type +"."+ property.Name;
					// Term keys are cut to 50 characters; a 60-character "Type.Property" key is
					// looked up by its first 50.
					if(colName.Length>50)
					{
						colName = colName.Substring(0,50);
					}
					listViewData.Columns.Add(this.translator.GetTermValue(colName), 100, HorizontalAlignment.Left);
				}
				// Called for every property, but loadTabPage acts only on array properties.
				loadTabPage(businessObject.Type.ToString(),property);
			}
		}

		/// <summary>
		/// Creates a tab whose Name is the property name, used for matching, and whose Tag is its
		/// list view. The columns are import state, state, then every property of the schema object
		/// whose Name equals the property's Type.
		/// </summary>
		private void loadTabPage(string boName,AIProperty property)
		{
			if(property.IsArray)
			{
				ListView listView = new ListView();
				listView.View = View.Details;
				listView.Dock = DockStyle.Fill;
				listView.FullRowSelect=true;
				listView.GridLines = true;
				listView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView_ColumnClick);
				listView.DoubleClick += new System.EventHandler(this.listView_DoubleClick);

				listView.Columns.Add(translator.LoadString("TEXT_COL_HEADER_IMPORTSTATUS"), 75, HorizontalAlignment.Left);
				listView.Columns.Add(translator.LoadString("TEXT_COL_HEADER_STATE"), 75, HorizontalAlignment.Left);
				string tabName = boName +"."+ property.Name;
				if(tabName.Length>50)
				{
					tabName = tabName.Substring(0,50);
				}
				TabPage Tabpage = new TabPage(this.translator.GetTermValue(tabName));
				Tabpage.Tag = listView;
				Tabpage.Name=property.Name;
				Tabpage.Controls.Add(listView);

				this.tabControl1.TabPages.Add(Tabpage);
				foreach(AIBusinessObject bo in schema.BusinessObjects)
				{
					if(bo.Name.Equals(property.Type))
					{
						string colName;
						foreach(AIProperty newProperty in bo.Properties)
						{
							colName = bo.Type +"."+ newProperty.Name;
							if(colName.Length>50)
							{
								colName = colName.Substring(0,50);
							}
							listView.Columns.Add(this.translator.GetTermValue(colName), 100, HorizontalAlignment.Left);
						}
					}
				}				
			}
		}


		/// <summary>
		/// Inserts the column once for each manager type whose name equals boType; colPos is
		/// parsed, so "3" inserts at index 3.
		/// </summary>
		private void loadExtraColumnToTabPage(BusinessObjectManager manager,string tabPropertyName,string colName, string colPos,string boType, string propertyName)
		{
			foreach(TabPage tabPage in tabControl1.TabPages)
			{
				if(tabPage.Name.Equals(tabPropertyName))
				{
					ListView lView = (ListView)tabPage.Tag;
					AIBusinessObjectType[] bot = manager.BusinessObjects.BusinessObjectTypes;
					foreach(AIBusinessObjectType type in bot)
					{
						if(type.ToString().Equals(boType))
						{
							lView.Columns.Insert(int.Parse(colPos),colName, 100, HorizontalAlignment.Left);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// For technical specification parents, looks up the TechnicalAttributeDefinition whose
		/// Attribute equals SubItems[2] and inserts its Description at position 3.
		/// </summary>
		private void AddDataToColumn(BusinessObjectManager manager, BusinessObjectInstance instance 
			,ListViewItem item)
		{
			switch(instance.BusinessObjectType.Name)
			{
				case "ObjectTechnicalSpecification":
					AIBusinessObjectType[] bot = manager.BusinessObjects.BusinessObjectTypes;
					foreach(AIBusinessObjectType type in bot)
					{
						if(type.ToString().Equals("TechnicalAttributeDefinition"))
						{
							ListViewItem.ListViewSubItem lViewSubItem = 
								new ListViewItem.ListViewSubItem(item,businessObjectManager.GetPropertyValue(AIBusinessObjectType.TechnicalAttributeDefinition,
								"Attribute",
								item.SubItems[2].Text,"Description"));
							item.SubItems.Insert(3,lViewSubItem);
						}
					}
					break;
				case "DesignPartTechnicalSpecification":
					bot = manager.BusinessObjects.BusinessObjectTypes;
					foreach(AIBusinessObjectType type in bot)
					{
						if(type.ToString().Equals("TechnicalAttributeDefinition"))
						{
							ListViewItem.ListViewSubItem lViewSubItem = 
								new ListViewItem.ListViewSubItem(item,businessObjectManager.GetPropertyValue(AIBusinessObjectType.TechnicalAttributeDefinition,
								"Attribute",
								item.SubItems[2].Text,"Description"));
							item.SubItems.Insert(3,lViewSubItem);
						}
					}
					break;
			}
		}
		
		/// <summary>
		/// Maps a clicked column to an action. Columns 0 and 1 (and -1) do nothing, and 2 shows the
		/// state message. For relations, 3 is ignored, 4 shows the target message and 5 onwards
		/// edits Properties[iSubItem-5]. For objects, 3 onwards edits Properties[iSubItem-3], so
		/// column 5 edits Properties[2].
		/// </summary>
		private void CheckEdit(ListViewItem item,int iSubItem)
		{
			if(iSubItem<2)
			{
				return;
			}
			if(iSubItem == 2)
			{
				System.Windows.Forms.MessageBox.Show(translator.LoadString("TEXT_EDIT_STATE"));
				return;
			}
			if(item.Tag is BusinessObjectRelationInstance)
			{
				BusinessObjectRelationInstance instance = (BusinessObjectRelationInstance)item.Tag;
				if(iSubItem == 3)
				{
					//source
					return;
				}
				if(iSubItem == 4)
				{
					System.Windows.Forms.MessageBox.Show(translator.LoadString("TEXT_EDIT_TARGET"));
					return;
				}
				EditSubItem(item,iSubItem,((BusinessObjectInstance)instance).Properties[iSubItem - 5]);
			}
			else if(item.Tag is BusinessObjectInstance )
			{
				if(iSubItem > 2)
					{
					BusinessObjectInstance instance = (BusinessObjectInstance)item.Tag;
					EditSubItem(item,iSubItem,instance.Properties[iSubItem - 3]);
				}
			}
		}


		/// <summary>
		/// Places the TextBox over the cell. x is the row's left edge plus the widths of the
		/// preceding columns: with widths 75, 1 and 75 and iSubItem 3, x = r.X + 151.
		/// </summary>
		private void EditSubItem(ListViewItem item, int iSubItem, BusinessObjectPropertyInstance property)
		{
			Rectangle r = item.GetBounds(ItemBoundsPortion.Entire);

			int x=r.X;
			for(int i = 0;i<iSubItem;i++)
			{
				x+=listViewData.Columns[i].Width;
			}
			int width = listViewData.Columns[iSubItem].Width;
			System.Windows.Forms.TextBox textBox= new System.Windows.Forms.TextBox();
			textBox.Left=x;
			textBox.Top=r.Top;
			textBox.Width = width;
			textBox.Height=r.Height;
			textBox.Text= item.SubItems[iSubItem].Text;
			// Added as a child of listViewData, so the coordinates are list-client coordinates
			// like the item bounds.
			listViewData.Controls.Add(textBox);
			textBox.Focus();
			textBox.LostFocus += new EventHandler(this.textBox_LostFocus);
			textBox.Tag = new PropertyEdit(item,iSubItem,property);
		}

		/// <summary>
		/// The same steps as the save link, called from SaveOnExit when the user chooses Yes.
		/// </summary>
		private void SaveChanges()
		{
			OnActiveHelpChange("ViewIntegrationPackage");
			xmlSerialization.Deserialize();
			xmlSerialization.SaveAs(currentFilePathName);
			llSaveChanges.Enabled = false;
		}


		#endregion
		#endregion
		#region Public methods
		/// <summary>
		/// Uses the same path formula as the load-current link. Without a connection it yields "",
		/// and File.Exists returns false for that.
		/// </summary>
		private void SetCurrentIntegrationPackage()
		{
			if(this.jobDriver.Connection !=null)
			{
				string strPath = this.jobDriver.GetValidFilePath(FilePath.ExportPath)+"\\"+jobDriver.DefaultJob+"\\";
				currentFilePathName = strPath+"\\Export.xml";
			}
			else
			{
				currentFilePathName = "";
			}
		}


		/// <summary>
		/// Reads jobDriver.Connection, so JobDriver must be set first. Repeated calls keep the
		/// first schema and manager and only refresh the path and the load-current link.
		/// </summary>
		public void Initialize(AISchema schema)
		{
			if(this.schema == null)
			{
				this.schema = schema;
			}
			if(businessObjectManager==null)
			{
				businessObjectManager = new BusinessObjectManager(schema);
			}
			SetCurrentIntegrationPackage();
			if(!System.IO.File.Exists(currentFilePathName))
			{
				llLoadCurrent.Enabled = false;
			}
			else
			{
				llLoadCurrent.Enabled = true;
			}
		}
		
		/// <summary>
		/// Returns false only when the user cancels. Yes saves; No discards the edits by reopening
		/// currentFilePathName into the manager and rebuilding the tree, then clears the list and
		/// tabs.
		/// </summary>
		public bool SaveOnExit()
		{
			if(llSaveChanges.Enabled)
			{
				DialogResult result = MessageBox.Show(translator.LoadString("TEXT_INFO_SAVE_CHANGES"),
				                                      translator.LoadString("TEXT_INFO_SAVE_CHANGES_TITLE"),
				                                      MessageBoxButtons.YesNoCancel,
				                                      MessageBoxIcon.Information);
				if(result.Equals(DialogResult.Yes))
				{
					SaveChanges();
				}
				else if (result.Equals(DialogResult.Cancel))
				{
					return false;
				}
				else
				{
					llSaveChanges.Enabled = false;
					if(currentFilePathName!=null)
					{
						xmlSerialization = new Weltador.Application.PlantDesign.XmlSerialization.XmlSerialization();
						xmlSerialization.BusinessObjectManager=businessObjectManager;
						if(xmlSerialization.Open(currentFilePathName))
						{
							xmlSerialization.Serialize();
							if(currentFile == "Current")
							{
								loadTree(jobDriver.DefaultJob);
							}
							else
							{
								loadTree(currentFilePathName);
							}
						}
					}
					listViewData.Clear();
					tabControl1.TabPages.Clear();
					return true;
				}
			}
			return true;
		}
		
		/// <summary>
		/// Walks the columns from the row's left edge and returns the first one whose right edge
		/// lies past x. With widths 75, 1, 75 and 100, left 0 and x = 160, the edges 75, 76 and 151
		/// are passed and 251 gives index 3. Returns -1 off a row or past the last column.
		/// </summary>
		public int GetSubItemAt(int x, int y, out ListViewItem item)
		{
			item = listViewData.GetItemAt(x,y);
			if(item!=null)
			{
				Rectangle r = item.GetBounds(ItemBoundsPortion.Entire);
				int left = r.Left;
				for(int i = 0;i< listViewData.Columns.Count;i++)
				{
					ColumnHeader col = listViewData.Columns[i];
					if(x < left + col.Width)
					{
						return col.Index;
					}
					else
					{
						left+=col.Width;
					}
				}
			}
			return -1;
		}

		/// <summary>
		/// Only collapses the tree; the list contents are left as they are.
		/// </summary>
		public void RefreshListView()
		{
			treeView1.CollapseAll();
		}
		#endregion
		#region PropertyDatas
		/// <summary>
		/// Setting the driver subscribes this control to its connection and default-job events, so
		/// the value must be non-null.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public JobDriver JobDriver
		{
			get 
			{
				return jobDriver;
			}
			set
			{
				this.jobDriver = value;
				this.jobDriver.ConnectionChanged += new
					System.EventHandler(this.jobDriver_ConnectionChanged);
				this.jobDriver.DefaultJobChanged += new 
					System.EventHandler(this.jobDriver_DefaultJobChanged);
			}
		}

		/// <summary>
		/// Setting the engine immediately translates this control's texts under the "InstanceView"
		/// key, so the value must be non-null.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public LocalizeEngine Translator
		{
			get 
			{
				return translator;
			}
			set
			{
				this.translator=value;
				this.translator.TranslateForm("InstanceView",this);
			}
		}
		#endregion
		
	}
}
