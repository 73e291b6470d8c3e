/*
 * A Windows Forms control for choosing which detail items allow zoom-in for one fact item, shown
 * as a grid of id, description and a check box. SetZoomInItems takes the design item, the data
 * set's keys and the fact item, then looks up the fact map through the fact item's grandparent id.
 * If the map and the fact item both support zoom-in and the stored list is not empty, FillDataGrid
 * reconciles the stored list with the map's template and the data set and writes one row per item.
 * A check box click commits at once, which raises CellValueChanged; SaveZoomInItems then copies
 * the check marks back into the shared dictionary and updates the Select All and Clear All menu
 * items. SetZoomInItems must run before the check box or menu handlers, because they read mList,
 * facMapId and selectedDisplayItems, which it sets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.ExcelReporter.CommonControls;
using Weltador.Application.ExcelReporter.Properties;
using Weltador.Application.ExcelReporter.ReportDesigner;

namespace Weltador.Application.ExcelReporter.DrillDown
{
    public class ZoomInSetup : UserControl
    {
        /// <summary>
        /// The design item being edited; SaveZoomInItems and the check box handlers write its
        /// Enabled flag from the check box.
        /// </summary>
        private ZoomInDesignItem mList;
        /// <summary>
        /// While false, CellValueChanged skips SaveZoomInItems, so rows written by code (the
        /// constructor, FillDataGrid) are not read back as user edits.
        /// </summary>
        private bool initializeDataGrid = true;
        /// <summary>
        /// Item id to display item. It is taken from mList.ZoomInItemList, and FillDataGrid and
        /// SaveZoomInItems work on it directly.
        /// </summary>
        private Dictionary<string, DetailDisplayItem> selectedDisplayItems;
        private FactItem item;
        /// <summary>
        /// Id of the fact map, taken from the fact item's grandparent; every template lookup here
        /// goes through it.
        /// </summary>
        private String facMapId;
        private Font boldFont;
        private Font bolditalicsFont;
        /// <summary>
        /// Dimension keys in the current data set; they decide which items are added, kept and
        /// painted green in FillDataGrid.
        /// </summary>
        private ArrayList dataSet;
        private Color urlItemForeColor = Color.DarkRed;
        private Color specialItemBackColor = Color.FromKnownColor(KnownColor.ControlLight);
        private bool zoomInEnabled;
        /// <summary>
        /// Set by FillDataGrid and read by the cell edit handler to find dependent URL items.
        /// </summary>
        private FactMap targetFactMap;     

        private IContainer components;
        private ContextMenuStrip contextMenuStripZoomIn;
        private ToolStripMenuItem toolStripMenuItemSetAll;
        private ToolStripMenuItem toolStripMenuItemRemoveAll;
        private Panel panel1;
        private CustomDataGridView dataGridViewZoomInItems;
        private CheckBox checkBoxZoomIn;
        private DataGridViewTextBoxColumn ZoomInItem;
        private DataGridViewTextBoxColumn ItemName;
        private DataGridViewCheckBoxColumn ZoomInAllowed;
    
        /// <summary>
        /// Constructs a ZoomInSetup instance.
        /// </summary>
        public ZoomInSetup() 
        {
            // Kept false while the designer code builds the grid, so no value change reaches
            // SaveZoomInItems before the fields exist.
            initializeDataGrid = false;
            InitializeComponent();
            // Both fonts are based on the grid's font, so they can only be built after
            // InitializeComponent has created the grid.
            boldFont = new Font(dataGridViewZoomInItems.Font, FontStyle.Bold);
            bolditalicsFont = new Font(dataGridViewZoomInItems.Font, FontStyle.Bold | FontStyle.Italic);
            dataGridViewZoomInItems.SetDefaultHeaderStyle();
            initializeDataGrid = true;
        }

        /// <summary>
        /// Modifies ZoomIn list for a given FactItem
        /// </summary>
        /// <param name="list">ZoomInDesignItem being modified</param>
        /// <param name="dataSetDefinition">List of dimension keys that are currently included in the data set</param>
        /// <param name="factItem">Totals which influence number of rows </param>
        public void SetZoomInItems(ZoomInDesignItem list, ArrayList dataSetDefinition, FactItem factItem)
        {
            // The grid and the context menu are enabled to match the design item's own flag,
            // before any check for fact map support.
            mList = list;
            if (!zoomInEnabled)
            {
                zoomInEnabled = true;
            }
            checkBoxZoomIn.Checked = list.Enabled;
            if (list.Enabled)
            {
                dataGridViewZoomInItems.Enabled = true;
                contextMenuStripZoomIn.Enabled = true;
            }
            else
            {
                dataGridViewZoomInItems.Enabled = false;
                contextMenuStripZoomIn.Enabled = false;
            }
            item = factItem;
            dataSet = dataSetDefinition;

            // Rows are cleared first, so FillDataGrid's row count matches the item count exactly
            // and row i lines up with sorted item i.
            dataGridViewZoomInItems.Rows.Clear();

            this.Enabled = true;
            // The fact map id comes from two levels up: fact item, then its parent, then that
            // parent's parent.
            facMapId = factItem.Parent.Parent.Id;
            // When the fact map has no zoom-in support, the whole control is disabled and left
            // empty, and selectedDisplayItems keeps its earlier value.
            if (!BrSystemTemplate.Instance.GetFactMap(facMapId).ZoomInSupported)
            {
                zoomInEnabled = false;
                toolStripMenuItemSetAll.Enabled = false;
                toolStripMenuItemRemoveAll.Enabled = false;
                this.Enabled = false;
                return;
            }
            // With an empty list nothing is drawn here; the grid fills later only when the check
            // box is clicked on, through EnableZoomIn.
            selectedDisplayItems = list.ZoomInItemList;
            if (item.SupportsZoomIn)
            {
                if (selectedDisplayItems.Count != 0)
                {
                    // Filling comes first; SaveZoomInItems then reads the new rows to set each
                    // item's Enabled flag and the two menu items.
                    FillDataGrid();
                    //update zoom in dialog box items with items selected by user
                    SaveZoomInItems();
                }
                // The grid is shown only while zoom-in is switched on for the design item.
                dataGridViewZoomInItems.Visible = checkBoxZoomIn.Checked ? true : false;
            }
            else
            {
                //FactItems that do not support zoom in = DateTime(s) and MachineGroupDate
                zoomInEnabled = false;
                toolStripMenuItemSetAll.Enabled = false;
                toolStripMenuItemRemoveAll.Enabled = false;
                this.Enabled = false;
            }
        }

        /// <summary>
        /// Removes all items from the ZoomIn displayed list.
        /// </summary>
        public void Clear()
        {
            // Resets the grid, menu items and check box; mList and selectedDisplayItems are left
            // as they are.
            dataGridViewZoomInItems.Rows.Clear();
            toolStripMenuItemSetAll.Enabled = false;
            toolStripMenuItemRemoveAll.Enabled = false;
            zoomInEnabled = false;
            checkBoxZoomIn.Checked = false;
        }

        /// <summary>
        /// Saves ZoomIn configuration to GUI.
        /// </summary>
        public void SaveGui()
        {
        }

        /// <summary>
        /// Saves zoom in setup from the dialog's last setting of Zoom In
        /// list boxes.
        /// </summary>
        private void SaveZoomInItems()
        {
            // Counts checked rows whose id is a key in selectedDisplayItems. Rows with no matching
            // key are skipped and do not count.
            int itemsEnabled = 0;
            for (int rowCount = 0; rowCount < dataGridViewZoomInItems.RowCount; rowCount++)
            {
                // Column 0 holds the item id and column 2 the check box, as fixed by the column
                // order in InitializeComponent. Both cells must hold values, which FillDataGrid
                // writes.
                string zoomInItem = dataGridViewZoomInItems.Rows[rowCount].Cells[0].Value.ToString();
                bool zoomInAllowed = (bool)dataGridViewZoomInItems.Rows[rowCount].Cells[2].Value;
                if (selectedDisplayItems.ContainsKey(zoomInItem))
                {
                    selectedDisplayItems[zoomInItem].Enabled = zoomInAllowed; 
                    if (zoomInAllowed)
                    {
                        itemsEnabled ++;
                    }
                }
            }
            //If mList is null, this function is being executed for the last time, while closing
            if (mList != null)
            {           
                mList.Enabled = checkBoxZoomIn.Checked;   
            }

            //Control the Select All and Clear All options
            if (itemsEnabled == 0)//No item is selected
            {
                if (selectedDisplayItems != null)
                {
                    toolStripMenuItemSetAll.Enabled = true;
                }
                else
                {
                    toolStripMenuItemSetAll.Enabled = false;
                }
                toolStripMenuItemRemoveAll.Enabled = false;
            }
            else if (itemsEnabled < selectedDisplayItems.Count)
            {
                toolStripMenuItemSetAll.Enabled = true;
                toolStripMenuItemRemoveAll.Enabled = true;
            }
            else
            {
                toolStripMenuItemSetAll.Enabled = false;
                toolStripMenuItemRemoveAll.Enabled = true;
            }
        }

        /// <summary>
        /// Fills the data grid containing ZoomInDesignItem.ZoomInItemList that is ordered 
        /// and of size corresponding to the list.This list is used to setup Zoomin.
        /// </summary>
        private void FillDataGrid()
        {
            // The fact map is fetched once into targetFactMap for the URL checks, and again for
            // its template zoom-in items.
            targetFactMap = BrSystemTemplate.Instance.GetFactMap(facMapId);
            Dictionary<string, DetailDisplayItem> TemplateZoomInItems = BrSystemTemplate.Instance.GetFactMap(facMapId).ZoomInItems;            

            //Find the list of wrong detail items stored in report design xml
            Predicate<DetailDisplayItem> filter = delegate(DetailDisplayItem item)
            {
                return BrSystemTemplate.Instance.GetMetaDataItem(item.Id) == null;
            };
            List<string> nonMetaData = new List<string>();
            // Keys are first collected into a list, because entries cannot be removed from a
            // Dictionary while it is being enumerated.
            foreach (KeyValuePair<string, DetailDisplayItem> detailItem in TemplateZoomInItems)
            {
                if (filter(detailItem.Value))
                {
                    nonMetaData.Add(detailItem.Key);
                }
            }

            // Delete wrong detail items from report design xml
            foreach (string key in nonMetaData)
            {
                // Each wrong key is removed from both the template dictionary and the selected
                // list and reported to ErrorManager without stopping the fill.
                TemplateZoomInItems.Remove(key);
                selectedDisplayItems.Remove(key);
                ErrorManager.Report(String.Format(Resources.MSGZOOMINMETADATA, key),
                    new System.NullReferenceException(), false);
            }
            
            //Add any new items that are part of the data set into zoom in displayed list of items
            foreach (String itemName in dataSet)
            {
                if (!selectedDisplayItems.ContainsKey(itemName))
                {
                    if (TemplateZoomInItems.ContainsKey(itemName))
                    {
                        selectedDisplayItems.Add(itemName, TemplateZoomInItems[itemName].Clone());
                    }
                    else
                    {
                        MetaDataItem myItem =
                            BrSystemTemplate.Instance.GetMetaDataItem(itemName);
                        if (!myItem.IsStructureItem())
                        {
                            DetailDisplayItem missingDisplayItem = new DetailDisplayItem(itemName);
                            missingDisplayItem.Type = DetailDisplayItemType.ZoomInItem;
                            selectedDisplayItems.Add(itemName, missingDisplayItem);
                        }
                    } 
                }
            }
            
            //Delete unhandled items from the displayed zoom in list
            ArrayList keys = new ArrayList(selectedDisplayItems.Keys);
            foreach (string itemName in keys)
            {
                if (!TemplateZoomInItems.ContainsKey(itemName) && !dataSet.Contains(itemName))
                {
                    selectedDisplayItems.Remove(itemName);
                }
            }
            
            //Make sure all zoom in items from design are displayed
            foreach(string itemName in TemplateZoomInItems.Keys)
            {
                if (!selectedDisplayItems.ContainsKey(itemName))
                {
                    DetailDisplayItem item = TemplateZoomInItems[itemName].Clone();
                    item.Enabled = false;
                    selectedDisplayItems.Add(itemName, item);
                }
            }
            
            // Rows are only ever added here, never removed; the callers clear the grid first, so
            // the count ends equal to the number of items.
            int newRowsCount = selectedDisplayItems.Count - dataGridViewZoomInItems.RowCount;
            if (newRowsCount > 0)
            {
                dataGridViewZoomInItems.Rows.Add(newRowsCount);            
            }
            
            // Rows follow the order given by DetailDisplayItem's own comparison, not the
            // dictionary's order.
            ArrayList sortedITems = new ArrayList(selectedDisplayItems.Values);
            sortedITems.Sort();

            // descriptionFields holds one description per sorted item at the same index.
            // fieldsToRepily collects the indexes whose description is shared with another item.
            ArrayList descriptionFields = new ArrayList();
            ArrayList fieldsToRepily = new ArrayList();
            int index;
            bool panicTriggers = false;
            MetaDataItem myMetadataItem = null;
            foreach (DetailDisplayItem detailDisplayItem in sortedITems)
            {
                myMetadataItem = BrSystemTemplate.Instance.GetMetaDataItem(detailDisplayItem.Id);

                String tempDescription = null;
                try
                {
                    // If an item has no metadata, the error is reported, the grid is cleared and a
                    // null description is stored. With zero rows left, the later row fill is
                    // skipped.
                    tempDescription = myMetadataItem.ItemName;
                }
                catch (System.NullReferenceException ex)
                {
                    panicTriggers = true;
                    dataGridViewZoomInItems.Rows.Clear();
                    ErrorManager.Report(String.Format(Resources.MSGZOOMINMETADATA, detailDisplayItem.Id), ex, false);
                }

                // Example: names Order, Line, Order give descriptionFields [Order, Line, Order]
                // and fieldsToRepily [0, 2]. A fourth Order finds index 2 already listed and adds
                // only 3.
                if (!descriptionFields.Contains(tempDescription))
                {
                    descriptionFields.Add(tempDescription);
                }
                else
                {
                    //Found a duplicate, myMetadataItem contains the found duplicate stored
                    index = descriptionFields.LastIndexOf(tempDescription);
                    if (!fieldsToRepily.Contains(index))
                    {
                        fieldsToRepily.Add(index);
                    }
                    descriptionFields.Add(tempDescription);
                    fieldsToRepily.Add(descriptionFields.LastIndexOf(tempDescription));
                }
            }
            if (!panicTriggers)
            {
                myMetadataItem = null;
                // Every description that is shared is replaced in place by "Parent-Name", taken
                // from the metadata parent's item name, so same-named items can be told apart.
                foreach (int repliedIndex in fieldsToRepily)
                {
                    DetailDisplayItem detailDisplayItem = (DetailDisplayItem) sortedITems[repliedIndex];
                    myMetadataItem = BrSystemTemplate.Instance.GetMetaDataItem(detailDisplayItem.Id);
                    String tempDescription = String.Format("{0}-{1}",
                        myMetadataItem.Parent.ItemName, myMetadataItem.ItemName);
                    descriptionFields.RemoveAt(repliedIndex);
                    descriptionFields.Insert(repliedIndex, tempDescription);
                }
            }
            
            if (dataGridViewZoomInItems.Rows.Count > 0)
            {
                int i = 0;
                // The flag is off during the fill, so writing column 2 does not run
                // SaveZoomInItems for each row.
                initializeDataGrid = false;
                foreach (DetailDisplayItem detailDisplayItem in sortedITems)
                {
                    dataGridViewZoomInItems.Rows[i].Cells[0].Value = detailDisplayItem.Id;
                    dataGridViewZoomInItems.Rows[i].Cells[1].Value = descriptionFields[i];
                    dataGridViewZoomInItems.Rows[i].Cells[2].Value = detailDisplayItem.Enabled;
                  
                    // Styling checks run in order and the first match wins: the current fact item
                    // is dark blue, then data set items dark green, then zoom-in URL keys dark
                    // red. Each gets the bold font and the light control back color.
                    if (item.Id == detailDisplayItem.Id)//The current fact item selected for Zoom In
                    {
                        dataGridViewZoomInItems.Rows[i].Cells[1].Style.Font = boldFont;
                        dataGridViewZoomInItems.Rows[i].Cells[1].Style.ForeColor = Color.DarkBlue;
                        dataGridViewZoomInItems.Rows[i].Cells[1].Style.BackColor = specialItemBackColor;                        
                    }
                    //All fields which are part of template aggregation, MeasuringPoint(for Machine) & Period    
                    else if (dataSet.Contains(detailDisplayItem.Id)) 
                    {
                        dataGridViewZoomInItems.Rows[i].Cells[1].Style.ForeColor = Color.DarkGreen;
                        dataGridViewZoomInItems.Rows[i].Cells[1].Style.Font = boldFont;
                        dataGridViewZoomInItems.Rows[i].Cells[1].Style.BackColor = specialItemBackColor;                        
                    }
                    else if (targetFactMap != null && targetFactMap.IsUrlKey(detailDisplayItem.Id, UrlType.ZoomIn))
                    {
                        dataGridViewZoomInItems.Rows[i].Cells[1].Style.Font = boldFont;
                        dataGridViewZoomInItems.Rows[i].Cells[1].Style.ForeColor = urlItemForeColor;
                        dataGridViewZoomInItems.Rows[i].Cells[1].Style.BackColor = specialItemBackColor;                        
                    }      
                    i++;     
                }

                initializeDataGrid = true;
            }
        }

        /// <summary>
        /// Sets all the ZoomIn items in the data grid Enabled or Disabled.
        /// </summary>
        /// <param name="option">Field's initial setting: true=Enabled, false=disabled</param>
        private void SetItemsEnable(bool option)
        {
            // Only the check box cells change here. The dictionary is updated when each cell
            // change raises CellValueChanged while initializeDataGrid is true.
            for (int rowCount = 0; rowCount < dataGridViewZoomInItems.RowCount; rowCount++)
            {
                dataGridViewZoomInItems.Rows[rowCount].Cells[2].Value = option;
            }
            if (option)
            {
                toolStripMenuItemRemoveAll.Enabled = true;
                toolStripMenuItemSetAll.Enabled = false;
            }
            else
            {
                toolStripMenuItemRemoveAll.Enabled = false;
                toolStripMenuItemSetAll.Enabled = true;
            }
        }
        
        /// <summary>
        /// Call fill ZoomIn with data ArrayList.
        /// </summary>
        private void EnableZoomInItems()
        {
            // Rebuilds the selection from scratch: every template item is cloned, so grid edits
            // land on the clones and not on the template's own objects.
            dataGridViewZoomInItems.Rows.Clear();
            selectedDisplayItems.Clear();
            // The template dictionary is copied into a Hashtable before the loop, and only the
            // copy is enumerated.
            Hashtable cloneTableFromTemplate = new Hashtable(BrSystemTemplate.Instance.GetFactMap(facMapId).ZoomInItems);
            foreach (DetailDisplayItem item in cloneTableFromTemplate.Values)
            {
                selectedDisplayItems.Add(item.Id, item.Clone());
            }
            FillDataGrid();
        }
        
        /// <summary>
        /// Sets visible false and enabled false the ZoomIn data grid.
        /// </summary>
        private void DisableZoomIn()
        {
            // The rows are hidden but kept, so turning zoom-in back on shows the same check marks
            // without rebuilding.
            dataGridViewZoomInItems.Enabled = false;
            contextMenuStripZoomIn.Enabled = false;
            dataGridViewZoomInItems.Visible = false;
            mList.Enabled = checkBoxZoomIn.Checked;
        }
        
        /// <summary>
        /// Setup all actions for the ZoomIn check box click.
        /// </summary>
        private void EnableZoomIn()
        {
            // Rebuilds from the template only when there are no rows, for example when the stored
            // list was empty at setup.
            if (dataGridViewZoomInItems.RowCount == 0)
            {
                EnableZoomInItems();
            }
            dataGridViewZoomInItems.Visible = true;
            dataGridViewZoomInItems.Enabled = true;
            contextMenuStripZoomIn.Enabled = true;
            mList.Enabled = checkBoxZoomIn.Checked;
        }
        #region Event Handlers.        
        //ToolStripMenu click handlers ---------------------------------------S
        
        /// <summary>
        /// Catches event for to select all items context menu.
        /// Invokes method setItemsEnable.
        /// </summary>
        /// <param name="sender">Event Provider.</param>
        /// <param name="e">Events arguments.</param>
        private void toolStripMenuItemSetAll_Click(object sender, System.EventArgs e)
        {
            SetItemsEnable(true);
        }
        
        /// <summary>
        /// Catches event for to remove all items context menu.
        /// Invokes method setItemsEnable.
        /// </summary>
        /// <param name="sender">Event Provider.</param>
        /// <param name="e">Events arguments.</param>
        private void toolStripMenuItemRemoveAll_Click(object sender, System.EventArgs e)
        {
            SetItemsEnable(false);
        }
        
        /// <summary>
        /// Hides the context menu when the mouse leaves it.
        /// </summary>
        /// <param name="sender">Event Provider.</param>
        /// <param name="e">Events arguments.</param>
        private void contextMenuStrip1_MouseLeave(object sender, System.EventArgs e)
        {
            contextMenuStripZoomIn.Hide();
        }

        #endregion
        #region CheckBox Event Handlers
        
        /// <summary>
        /// Catches event for zoom in check box.
        /// Displays data grid and enabled items according to check box.
        /// </summary>
        /// <param name="sender">Event Provider.</param>
        /// <param name="e">Events arguments.</param>
        private void checkBoxZoomIn_Click(object sender, System.EventArgs e)
        {
            // Click fires after the check box has toggled, so Checked already holds the new state.
            if (checkBoxZoomIn.Checked)
            {
                EnableZoomIn();
            }
            else
            {
                DisableZoomIn();
            }
            // Runs after either branch so the design item's flag and the menu states follow the
            // new check box state.
            SaveZoomInItems();
        }
        #endregion
        #region Data Grid Event Handlers
        private void dataGridViewZoomInItems_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index means the header, which has no cells to read.
            if (e.RowIndex < 0)
            {
                return;
            }

            // Column 2 is the check box. The handler only warns when an item that other URL items
            // depend on is unchecked; it changes no values.
            if (e.ColumnIndex == 2)//When zoom in item is unchecked
            {
                string zoomInItem = dataGridViewZoomInItems.Rows[e.RowIndex].Cells[0].Value.ToString();
                bool zoomInAllowed = (bool)dataGridViewZoomInItems.Rows[e.RowIndex].Cells[2].Value;
                String itemName = dataGridViewZoomInItems.Rows[e.RowIndex].Cells[1].Value.ToString();
                //Checks if there are items that rely on this item:
                //i.g. if order nr is unchecked then UrlOrder must be manually unchecked too
                if (targetFactMap != null)
                {
                    String listedDependents = targetFactMap.GetDependentUrls(zoomInItem, UrlType.ZoomIn);
                    if (listedDependents != null)
                    {
                        if (!zoomInAllowed)
                        {
                            MessageBox.Show(String.Format(Resources.MSGURLITEMDESELECT, itemName, listedDependents),
                                ReportController.ApplicationName);
                        }
                    }
                }
            }
        }

        private void dataGridViewZoomInItems_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {        
            // A check box cell normally keeps its new value uncommitted until the cell is left;
            // committing here raises CellValueChanged on each click.
            if (dataGridViewZoomInItems.IsCurrentCellDirty)
            {
                // This fires the cell value changed handler below
                dataGridViewZoomInItems.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }        
        }

        private void dataGridViewZoomInItems_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only changes to the check box column, named ZoomInAllowed, are saved back, and only
            // when initializeDataGrid is true.
            if (initializeDataGrid && dataGridViewZoomInItems.Columns[e.ColumnIndex].Name == "ZoomInAllowed")
            {
                SaveZoomInItems();
            }
        }
        #endregion
        protected override void OnSizeChanged(EventArgs e)
        {
            // At run time with a window handle, the base size handling is posted to the message
            // queue and runs after the current message; in the designer or before a handle exists
            // it runs at once.
            if (!DesignMode && IsHandleCreated)
            {
                BeginInvoke((MethodInvoker)(() => base.OnSizeChanged(e)));
            }
            else
            {
                base.OnSizeChanged(e);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container, which owns the context menu and the grid.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the child controls. The columns are added in the order id, description, check
        /// box, which fixes the Cells[0], Cells[1] and Cells[2] indexes used above. The id and
        /// description columns are read-only, so only the check box column can be edited.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZoomInSetup));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.contextMenuStripZoomIn = new ContextMenuStrip(this.components);
            this.toolStripMenuItemSetAll = new ToolStripMenuItem();
            this.toolStripMenuItemRemoveAll = new ToolStripMenuItem();
            this.panel1 = new Panel();
            this.checkBoxZoomIn = new CheckBox();
            this.dataGridViewZoomInItems = new CustomDataGridView(this.components);
            this.ZoomInItem = new DataGridViewTextBoxColumn();
            this.ItemName = new DataGridViewTextBoxColumn();
            this.ZoomInAllowed = new DataGridViewCheckBoxColumn();
            this.contextMenuStripZoomIn.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewZoomInItems)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuStripZoomIn
            // 
            this.contextMenuStripZoomIn.Items.AddRange(new ToolStripItem[] {
            this.toolStripMenuItemSetAll,
            this.toolStripMenuItemRemoveAll});
            this.contextMenuStripZoomIn.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStripZoomIn, "contextMenuStripZoomIn");
            this.contextMenuStripZoomIn.MouseLeave += new System.EventHandler(this.contextMenuStrip1_MouseLeave);
            // 
            // toolStripMenuItemSetAll
            // 
            resources.ApplyResources(this.toolStripMenuItemSetAll, "toolStripMenuItemSetAll");
            this.toolStripMenuItemSetAll.Name = "toolStripMenuItemSetAll";
            this.toolStripMenuItemSetAll.Click += new System.EventHandler(this.toolStripMenuItemSetAll_Click);
            // 
            // toolStripMenuItemRemoveAll
            // 
            resources.ApplyResources(this.toolStripMenuItemRemoveAll, "toolStripMenuItemRemoveAll");
            this.toolStripMenuItemRemoveAll.Name = "toolStripMenuItemRemoveAll";
            this.toolStripMenuItemRemoveAll.Click += new System.EventHandler(this.toolStripMenuItemRemoveAll_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.checkBoxZoomIn);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // checkBoxZoomIn
            // 
            resources.ApplyResources(this.checkBoxZoomIn, "checkBoxZoomIn");
            this.checkBoxZoomIn.Name = "checkBoxZoomIn";
            this.checkBoxZoomIn.UseVisualStyleBackColor = true;
            this.checkBoxZoomIn.Click += new System.EventHandler(this.checkBoxZoomIn_Click);
            // 
            // dataGridViewZoomInItems
            // 
            this.dataGridViewZoomInItems.AllowUserToAddRows = false;
            this.dataGridViewZoomInItems.AllowUserToDeleteRows = false;
            this.dataGridViewZoomInItems.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewZoomInItems.BorderStyle = BorderStyle.Fixed3D;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(0, 135, 193);
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle1.ForeColor = Color.White;
            dataGridViewCellStyle1.SelectionBackColor = Color.FromArgb(0, 135, 193);
            dataGridViewCellStyle1.SelectionForeColor = Color.White;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dataGridViewZoomInItems.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewZoomInItems.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewZoomInItems.Columns.AddRange(new DataGridViewColumn[] {
            this.ZoomInItem,
            this.ItemName,
            this.ZoomInAllowed});
            this.dataGridViewZoomInItems.ContextMenuStrip = this.contextMenuStripZoomIn;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.MenuBar;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.dataGridViewZoomInItems.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.dataGridViewZoomInItems, "dataGridViewZoomInItems");
            this.dataGridViewZoomInItems.EnableHeadersVisualStyles = false;
            this.dataGridViewZoomInItems.GridColor = Color.Gainsboro;
            this.dataGridViewZoomInItems.Name = "dataGridViewZoomInItems";
            this.dataGridViewZoomInItems.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = Color.WhiteSmoke;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle3.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.MenuBar;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.dataGridViewZoomInItems.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewZoomInItems.RowHeadersVisible = false;
            this.dataGridViewZoomInItems.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridViewZoomInItems.ShowEditingIcon = false;
            this.dataGridViewZoomInItems.ShowRowErrors = false;
            this.dataGridViewZoomInItems.CellEndEdit += new DataGridViewCellEventHandler(this.dataGridViewZoomInItems_CellEndEdit);
            this.dataGridViewZoomInItems.CellValueChanged += new DataGridViewCellEventHandler(this.dataGridViewZoomInItems_CellValueChanged);
            this.dataGridViewZoomInItems.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridViewZoomInItems_CurrentCellDirtyStateChanged);
            // 
            // ZoomInItem
            // 
            resources.ApplyResources(this.ZoomInItem, "ZoomInItem");
            this.ZoomInItem.Name = "ZoomInItem";
            this.ZoomInItem.ReadOnly = true;
            this.ZoomInItem.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // ItemName
            // 
            resources.ApplyResources(this.ItemName, "ItemName");
            this.ItemName.Name = "ItemName";
            this.ItemName.ReadOnly = true;
            this.ItemName.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // ZoomInAllowed
            // 
            resources.ApplyResources(this.ZoomInAllowed, "ZoomInAllowed");
            this.ZoomInAllowed.Name = "ZoomInAllowed";
            // 
            // ZoomInSetup
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ContextMenuStrip = this.contextMenuStripZoomIn;
            this.Controls.Add(this.dataGridViewZoomInItems);
            this.Controls.Add(this.panel1);
            this.Name = "ZoomInSetup";
            this.contextMenuStripZoomIn.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewZoomInItems)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
