/*
 * Shows a modal pick list of database rows for one kind of business object and hands back the
 * chosen row's key values in a Hashtable. The constructor fills the ListView from an
 * ElredorDataTable, keeping only the columns known for the given BusinessObjectType. It reorders
 * design object columns and then sorts the list. The OK button stays off until a row is picked.
 * Confirming with OK or a double click calls GetSelectedValues, which reads subitems by name into
 * BusinessObjectParameters. Setting Translator afterwards translates the form title and the column
 * headers.
 */
using System;
using System.Resources;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Weltador.Elredor.Data;
using Weltador.Elredor.AccessProvider;
using Weltador.Application.PlantDesign.Driver;
using Weltador.Application.PlantDesign.Exceptions;
using Weltador.Application.PlantDesign.XmlLocalization;

namespace Weltador.Application.PlantDesign.Migration.BusinessObjectConfiguration
{
  /// <summary>
  /// Displays the List Of Values dialog.
  /// </summary>
  public class LOVDialog : System.Windows.Forms.Form
  {
	private System.Windows.Forms.Button btnCancel;
    /// <summary>
    /// Held for callers through SelectedRow; the dialog's own handlers never read or change it.
    /// </summary>
    private int selectedRow;
    /// <summary>
    /// Set last in the parameterised constructor. GetSelectedValues reads it to choose which
    /// subitems to copy, and the Translator setter reads it to build resource keys.
    /// </summary>
    private BusinessObjectType businessObjectType;
    /// <summary>
    /// Stays null until a row is confirmed. Each confirmation replaces it with a fresh table, so
    /// Hashtable.Add never meets a key left over from an earlier pick.
    /// </summary>
    private Hashtable businessObjectParameters;
    /// <summary>
    /// Only assigned through the Translator property, which translates the form as soon as it is
    /// set.
    /// </summary>
    private LocalizeEngine translator;  

    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.ListView listViewData;
    /// <summary>
    /// Compares items on one column. Every header click replaces it with a new instance, so the
    /// current instance's Order is the only record of the last sort direction.
    /// </summary>
    private ListViewColumnSorter lvwSorter;
   
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    /// <summary>
    /// Default constructor.
    /// </summary>
    public LOVDialog()
    {
      // Only builds the designer controls. The list stays empty and no sorter is created, so
      // filling and sorting the list depend on the other constructor.
      InitializeComponent();
    }

    /// <summary>
    /// Constructor with an argument. 
    /// </summary>
    /// <param name="dataTable">Datatable to initialize the LOV dialog</param>
    /// <param name="businessObjectType">The BusinessObjectType selected from the control.</param>
    public LOVDialog(ElredorDataTable dataTable, BusinessObjectType businessObjectType)
    {
      // The controls must exist before the list can be filled. The list must be filled before it
      // can be rearranged or sorted.
      InitializeComponent();
      // Adds the headers and one item per row, keeping only the column names listed for this type.
      InitializeListView(dataTable, businessObjectType);

      // Design object rows need their first columns moved into a fixed display order. This has to
      // happen before sorting so that sorting works on the final layout.
      if(businessObjectType == BusinessObjectType.DesignObject)
      {
        this.RearrangeForObject();
      }

      // Design objects are sorted on column 1, which after RearrangeForObject is the Keya header.
      // All other types are sorted on column 0.
      this.InitializeSortingListView(businessObjectType);
      // Must be set before the dialog is shown or Translator is assigned, because both
      // GetSelectedValues and the Translator setter switch on it.
      this.businessObjectType = businessObjectType; 
      // OK stays off until a click or mouse press on the list finds a selected item, so the dialog
      // cannot be confirmed empty.
      this.btnOK.Enabled = false;
      this.btnCancel.Enabled = true;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // Only the designer container is released here. The controls it owns are disposed through
      // the base form.
      if( disposing )
      {
        if (components != null) 
        {
          components.Dispose();
        }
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
	  System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LOVDialog));
      this.btnOK = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.listViewData = new System.Windows.Forms.ListView();
      this.SuspendLayout();
      // 
      // btnOK
      // 
      this.btnOK.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOK.Location = new System.Drawing.Point(424, 12);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(80, 30);
      this.btnOK.TabIndex = 1;
      this.btnOK.Text = "OK";
      this.btnOK.Click += new System.EventHandler(this.btnOk_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(424, 48);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(80, 30);
      this.btnCancel.TabIndex = 2;
      this.btnCancel.Text = "Cancel";
      // 
      // listViewData
      // 
      this.listViewData.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | 
          AnchorStyles.Left | AnchorStyles.Right);
      this.listViewData.BackColor = System.Drawing.SystemColors.Window;
      this.listViewData.FullRowSelect = true;
      this.listViewData.GridLines = true;
      this.listViewData.Location = new System.Drawing.Point(-1, 0);
      this.listViewData.MultiSelect = false;
      this.listViewData.Name = "listViewData";
      this.listViewData.Size = new System.Drawing.Size(408, 277);
      this.listViewData.Sorting = System.Windows.Forms.SortOrder.Ascending;
      this.listViewData.TabIndex = 3;
      this.listViewData.UseCompatibleStateImageBehavior = false;
      this.listViewData.View = System.Windows.Forms.View.Details;
      this.listViewData.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewData_ColumnClick);
      this.listViewData.Click += new System.EventHandler(this.listViewData_Click);
      this.listViewData.DoubleClick += new System.EventHandler(this.listViewData_DoubleClick);
      this.listViewData.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listViewData_MouseDown);
      // 
      // LOVDialog
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
      this.AutoSize = true;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(512, 274);
      this.Controls.Add(this.listViewData);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "LOVDialog";
      this.Text = "List Of Values : ";
      this.ResumeLayout(false);
    }
    #endregion

    /// <summary>
    /// This method handles the button OK click event.
    /// </summary>
    /// <param name="sender">Event sender</param>
    /// <param name="e">Event arguments</param>
    private void btnOk_Click(object sender, System.EventArgs e)
    {
      // The button's own DialogResult of OK would close the dialog as confirmed. With nothing
      // selected, the handler overrides it with Cancel, so callers get no parameters.
      if(this.listViewData.SelectedItems.Count>0)
        this.GetSelectedValues();

      else
        this.DialogResult = DialogResult.Cancel;
    }
    
    /// <summary>
    /// Event handler for the listview control. Enable OK button when item in the listview
    /// is clicked.
    /// </summary>
    /// <param name="sender">Event sender</param>
    /// <param name="e">Event arguments</param>
    private void listViewData_Click(object sender, System.EventArgs e)
    {
      // Keeps OK in step with the selection after each click, including a click on empty space
      // that leaves nothing selected.
      if(listViewData.SelectedItems.Count>0)      
        this.btnOK.Enabled = true;      
      else   
        this.btnOK.Enabled = false;      
    }

    /// <summary>
    /// Event handler for the listview control. Enable OK button when a mouse down 
    /// event occurs while an item in the listview is selected.
    /// </summary>
    /// <param name="sender">Event sender</param>
    /// <param name="e">Event arguments</param>
    private void listViewData_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      // Reacts to the selection as it stands when the mouse button goes down. Together with the
      // Click handler, this keeps the OK button matched to the current selection.
      if(listViewData.SelectedItems.Count>0)
      {
        this.btnOK.Enabled = true;
        // Marks the first selected item as selected again. MultiSelect is off, so this is the only
        // selected row.
        listViewData.SelectedItems[0].Selected = true;
      }
      else      
        this.btnOK.Enabled = false;       
    }
    
    /// <summary>
    /// Event handler when any column of the listview is clicked
    /// </summary>
    /// <param name="sender">Event sender</param>
    /// <param name="e">Event arguments</param>
    private void listViewData_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
    {
      // The new direction is the opposite of the previous sorter's direction, whichever column
      // that sorter used. For example, after an ascending sort on column 0, a click on column 2
      // sorts column 2 descending, and a second click on column 2 sorts it ascending.
      if(lvwSorter.Order == SortOrder.Ascending)
        lvwSorter = new ListViewColumnSorter(e.Column, SortOrder.Descending);
      else
        lvwSorter = new ListViewColumnSorter(e.Column, SortOrder.Ascending);
      // The new sorter has to be attached before Sort, or the list would be sorted with the old
      // comparer.
      listViewData.ListViewItemSorter = lvwSorter;
      listViewData.Sort();
    }

    /// <summary>
    /// Event handler for the listview control. The event is fired when a double click
    /// event occurs over an item in the listview.    
    /// </summary>
    /// <param name="sender">Event sender</param>
    /// <param name="e">Event arguments</param>
    private void listViewData_DoubleClick(object sender, System.EventArgs e)
    {
      // Double-clicking empty space selects nothing, so the dialog is cancelled instead of
      // returning values.
      if(listViewData.SelectedItems.Count>0)
      {
        GetSelectedValues();
        // The result is set explicitly because a double click does not go through the OK button's
        // DialogResult. Close then ends the modal loop with OK.
        this.DialogResult = DialogResult.OK;
        this.Close();
      }
      else
        this.DialogResult = DialogResult.Cancel;
    }

    /// <summary>
    /// This method initializes the listview with the values fetched by querying the 
    /// database.  
    /// The listview columns are initialized with the column names of the datatable.
    /// The value of each column for every row of a datatable is initialized to an item in 
    /// the listview.
    /// </summary>
    /// <param name="dataTable">Datatable which is filled by querying the database</param>
    /// <param name="type">BusinessObjectType</param>
    private void InitializeListView(ElredorDataTable dataTable, BusinessObjectType type)
    {
      // Headers come from the table's columns in table order. OBJ_ID and OBJ_VERSION are never
      // shown, and AddColumns drops any name not listed for the type.
      foreach(ElredorDataColumn dataColumn in dataTable.Columns)        
      {    
        if(dataColumn.Name.ToString().Equals("OBJ_ID") || dataColumn.Name.ToString().Equals("OBJ_VERSION"))
          continue;
        
        AddColumns(type, dataColumn.Name.ToString());
      }

      // If no header was added, for example because the type is not handled or no column name
      // matched, the rows are not loaded and the list stays empty.
      if(listViewData.Columns.Count >0)
      {
        // Produces one list item per data row, in the table's row order; the sort applied later in
        // the constructor reorders them.
        foreach(ElredorDataRow dataRow in dataTable.Rows)                  
        {
          // A new ListViewItem already holds one empty subitem. It is removed after the loop so
          // the first added value lines up with the first header.
          ListViewItem item = new ListViewItem();
            
          // The name lists below match the ones in AddColumns for the same type. As long as the
          // row's columns come in the same order as the table's, every kept value gets a subitem
          // under its own header.
          foreach(ElredorDataColumn dataColumn in dataRow.Columns)          
          {           
        
            //Supressing the reamining columns which are useless
            if(dataColumn.Name.ToString().Equals("OBJ_ID") || dataColumn.Name.ToString().Equals("OBJ_VERSION"))
              continue;          

            // Each added subitem is named after its column. That name is the key GetSelectedValues
            // later uses to read the value back, whatever position the column ends up in.
            switch(type)
            {
              case(BusinessObjectType.Class):
                
                switch (dataColumn.Name.ToString())
                {               
                  case("ClassName"):
                  case("Denom"):
                  case("ClassIdentity"):
                  case("Art"):
                  case("Obj"):
                  case("Mechanical"):
                  case("Electrical"):
                  case("Instrument"):
                  case("Process"):
                  case("MchType"):
                  case("ObjLevel"):
                  case("ClassParent"):
                  case("MilestoneProfile"):
                  case("MilestoneNo"):
                  case("Keya01"):
                  case("Keya02"):
                  case("Keya03"):
                  case("Keya04"):
                  case("Keya05"):
                  case("Keya06"):
                  case("Keya07"):
                  case("Keya08"):
                  case("Keya09"):
                  case("Keya10"):
                  case("Keyb01"):
                  case("Keyb02"):
                  case("Keyb03"):
                  case("Keyb04"):
                  case("Keyb05"):
                  case("Keyb06"):
                  case("Keyb07"):
                  case("Keyb08"):
                  case("Keyb09"):
                  case("Keyb10"):

                    // The name gives a key lookup that stays valid even after RearrangeForObject
                    // has moved the subitems around.
                    ListViewItem.ListViewSubItem listSubItem = new ListViewItem.ListViewSubItem();
                    listSubItem.Name = dataColumn.Name;
                    listSubItem.Text = dataRow[dataColumn.Name].ToString();
                    item.SubItems.Add(listSubItem);

                    break;
                }
                break;

              // Technical classes show only the class code and its description.
              case(BusinessObjectType.TechnicalClass):
                
                switch (dataColumn.Name.ToString())
                {
                  case("TechnicalClass"):
                  case("Description"):
                  
                    ListViewItem.ListViewSubItem technicalListSubItem = new ListViewItem.ListViewSubItem();
                    technicalListSubItem.Name = dataColumn.Name;
                    technicalListSubItem.Text = dataRow[dataColumn.Name].ToString();
                    item.SubItems.Add(technicalListSubItem);
                  
                    break;
                }
              
                break;

              // PltSq is loaded as a subitem even though AddColumns gives it zero width. Its text
              // is what GetSelectedValues returns under PLANT.
              case(BusinessObjectType.Plant) :

                switch (dataColumn.Name.ToString())
                {
                  case("PltSq"):
                  case("PltName"):
                  case("StdName"):
                  case("Denom1"):
                  case("Denom2"):
                  case("Denom3"):
                  case("Description"):
                  case("Remark1"):
                  case("Remark2"):
                    
                    ListViewItem.ListViewSubItem plantListSubItem = new ListViewItem.ListViewSubItem();
                    plantListSubItem.Name = dataColumn.Name;
                    plantListSubItem.Text = dataRow[dataColumn.Name].ToString();
                    item.SubItems.Add(plantListSubItem);
                    
                    break;
                }

                break;
                
              // Configuration and part standards share one column set, so both types load the same
              // subitems.
              case(BusinessObjectType.ConfigStandard):
              case(BusinessObjectType.PartStandard):
                switch (dataColumn.Name.ToString())
                {
                  case("StdSq"):
                  case("StdName"):
                  case("Denom1"):
                  case("Denom2"):
                  case("Denom3"):
                  case("Remark1"):
                  case("Remark2"):
                
                    ListViewItem.ListViewSubItem standardListSubItem = new ListViewItem.ListViewSubItem();            
                    standardListSubItem.Name = dataColumn.Name;
                    standardListSubItem.Text = dataRow[dataColumn.Name].ToString();
                    item.SubItems.Add(standardListSubItem);
                  
                    break;
                }
              
                break;
            
              case(BusinessObjectType.ManufacturerInfo):
                switch (dataColumn.Name.ToString())
                {
                  case("ManufacturerId"):
                  case("Name"):
                  case("AssociationNo"):
                    
                    ListViewItem.ListViewSubItem manufacturerSubItem = new ListViewItem.ListViewSubItem();
                    manufacturerSubItem.Name = dataColumn.Name;
                    manufacturerSubItem.Text = dataRow[dataColumn.Name].ToString();
                    item.SubItems.Add(manufacturerSubItem);
                    
                    break;
                }

                break;
            
              case(BusinessObjectType.SupplierInfo):
                switch (dataColumn.Name.ToString())
                {
                  case("SupplierId"):
                  case("Name"):
                  case("AssociationNo"):
                  case("DefaultLanguage"):
                  case("Country"):
                  case("CreationDate"):
                    
                    ListViewItem.ListViewSubItem supplierSubItem = new ListViewItem.ListViewSubItem();
                    supplierSubItem.Name = dataColumn.Name;
                    supplierSubItem.Text = dataRow[dataColumn.Name].ToString();
                    item.SubItems.Add(supplierSubItem);
                    
                    break;
                }
                break;

              case(BusinessObjectType.UserAllowedSites):

                switch (dataColumn.Name.ToString())
                {
                  case("Contract"):
                  case("ContractDesc"):

                    ListViewItem.ListViewSubItem userAllowedSiteSubItem = new ListViewItem.ListViewSubItem();
                    userAllowedSiteSubItem.Name = dataColumn.Name;
                    userAllowedSiteSubItem.Text = dataRow[dataColumn.Name].ToString();
                    item.SubItems.Add(userAllowedSiteSubItem);
                  
                    break;
                }
                break;
                
              case(BusinessObjectType.DocumentClass):
              case(BusinessObjectType.DocumentIssue):

                switch (dataColumn.Name.ToString())
                {
                  case("DocClass"):
                  case("DocName"):

                    ListViewItem.ListViewSubItem documentSubItem = new ListViewItem.ListViewSubItem();
                    documentSubItem.Name = dataColumn.Name;
                    documentSubItem.Text = dataRow[dataColumn.Name].ToString();
                    item.SubItems.Add(documentSubItem);
                    
                    break;
                }
                  
                
                break;

              // These ten names are the only design object columns kept. RearrangeForObject later
              // expects at least eight of them to be present at fixed positions.
              case(BusinessObjectType.DesignObject):
                
                switch (dataColumn.Name.ToString())
                {
                  case("ClassName"):
                  case("Keya"):
                  case("Keyb"):
                  case("ObjectRevision"):
                  case("Denom1"):
                  case("State"):
                  case("OperationalStatus"):
                  case("LongDescription"):
                  case("Site"):
                  case("FunctionKeya"):

                    ListViewItem.ListViewSubItem objectSubItem = new ListViewItem.ListViewSubItem();
                    objectSubItem.Name = dataColumn.Name;
                    objectSubItem.Text = dataRow[dataColumn.Name].ToString();
                    item.SubItems.Add(objectSubItem);
                  
                    break;
                }              

                break;
            }

          }
          
          // A new item starts with an empty first subitem, which is removed so that
          // the added subitems line up with the columns.
          item.SubItems.RemoveAt(0);
          // Items are added in row order; InitializeSortingListView reorders them afterwards.
          listViewData.Items.Add(item);
        }      
      }
    }
    
    /// <summary>
    /// This method adds the columns for the listview with the column names of the 
    /// datatable passed
    /// </summary>
    /// <param name="type">BusinessObjectType type</param>
    /// <param name="columnName">Column name to be added to the listview</param>
    private void AddColumns(BusinessObjectType type, string columnName)
    {
      // Fixes the header width in pixels for each known column name. Unknown names add no header,
      // and InitializeListView loads no values for them either.
      switch(type)
      {
        case BusinessObjectType.Class:
          
          switch (columnName)
          {
            case ("ClassName"):
              listViewData.Columns.Add(columnName,100);
              break;
            case ("Denom"):
              listViewData.Columns.Add(columnName,75);
              break;
            case ("ClassIdentity"):
            case ("Art"):
            case ("Obj"):
            case ("Mechanical"):
            case ("Electrical"):
            case ("Instrument"):
            case ("Process"):
            case ("MchType"):
              listViewData.Columns.Add(columnName,40);      
              break;
            case ("ObjLevel"):
            case ("ClassParent"):
            case ("MilestoneProfile"):
            case ("MilestoneNo"):
              listViewData.Columns.Add(columnName,75);      
              break;
            case ("Keya01"):
            case ("Keya02"):
            case ("Keya03"):
            case ("Keya04"):
            case ("Keya05"):
            case ("Keya06"):
            case ("Keya07"):
            case ("Keya08"):
            case ("Keya09"):
            case ("Keya10"):
            case ("Keyb01"):
            case ("Keyb02"):
            case ("Keyb03"):
            case ("Keyb04"):
            case ("Keyb05"):
            case ("Keyb06"):
            case ("Keyb07"):
            case ("Keyb08"):
            case ("Keyb09"):
            case ("Keyb10"):
              listViewData.Columns.Add(columnName,40);      
              break;
          }
          
          break;
        
        case BusinessObjectType.TechnicalClass:
          
          switch (columnName)
          {
            case ("TechnicalClass"):
              listViewData.Columns.Add(columnName,125);
              break;
            case ("Description"):
              listViewData.Columns.Add(columnName,200);
              break;
          }          
          break;
        
        case BusinessObjectType.Plant :

          switch (columnName)
          {
            case ("PltSq"):
              // A width of 0 hides the plant key from view while keeping its value in the item for
              // GetSelectedValues.
              listViewData.Columns.Add(columnName,0);
              break;            
            case ("PltName"):
              listViewData.Columns.Add(columnName,125);
              break;
            case ("StdName"):
              listViewData.Columns.Add(columnName,75);                
              break;
            case ("Denom1"):
              listViewData.Columns.Add(columnName,125);                
              break;
            case ("Denom2") :
            case ("Denom3") :
            case ("Description"):
            case ("Remark1"):
            case ("Remark2") :
              listViewData.Columns.Add(columnName,75);                
              break;
          }

          break;
        
        case BusinessObjectType.ConfigStandard:
        case BusinessObjectType.PartStandard:

          switch (columnName)
          {
            case ("StdSq"):
              // As with PltSq, the standard key gets zero width, so it is hidden but still
              // returned under STANDARD.
              listViewData.Columns.Add(columnName,0);
              break;            
            case ("StdName"):
            case ("Denom1"):
              listViewData.Columns.Add(columnName,125);                
              break;
            case ("Denom2") :
            case ("Denom3") :
            case ("Remark1"):
            case ("Remark2") :
              listViewData.Columns.Add(columnName,75);                
              break;
          }
          
          break;

        case BusinessObjectType.ManufacturerInfo:

          switch (columnName)
          {
            case ("ManufacturerId"):
              listViewData.Columns.Add(columnName,125);
              break;            
            case ("Name"):
              listViewData.Columns.Add(columnName,150);                
              break;
            case ("AssociationNo") :
              listViewData.Columns.Add(columnName,75);                
              break;
          }
          
          break;

        case BusinessObjectType.SupplierInfo:

          switch (columnName)
          {
            case ("SupplierId"):
              listViewData.Columns.Add(columnName,75);
              break;            
            case ("Name"):
              listViewData.Columns.Add(columnName,125);                
              break;
            case ("AssociationNo") :
              listViewData.Columns.Add(columnName,75);                
              break;
            case ("DefaultLanguage"):
              listViewData.Columns.Add(columnName,75);                
              break;
            case ("Country"):
              listViewData.Columns.Add(columnName,75);                
              break;
            case ("CreationDate"):
              listViewData.Columns.Add(columnName,125);
              break;

          }
          
          break;

        case BusinessObjectType.UserAllowedSites:

          switch (columnName)
          {
            case ("Contract"):
              listViewData.Columns.Add(columnName,75);
              break;            
            case ("ContractDesc"):
              listViewData.Columns.Add(columnName,125);
              break;
          }

          break;
        
        case BusinessObjectType.DocumentClass:
        case BusinessObjectType.DocumentIssue:

          switch (columnName)
          {
            case ("DocClass"):
              listViewData.Columns.Add(columnName,75);
              break;            
            case ("DocName"):
              listViewData.Columns.Add(columnName,125);
              break;
          }

          break;
        
        // These are the header widths before RearrangeForObject runs. For the first five columns,
        // the widths given at re-insertion are the ones that stay visible.
        case BusinessObjectType.DesignObject:

          switch (columnName)
          {
            case ("ClassName"):
              listViewData.Columns.Add(columnName,75);
              break;            
            case ("Keya"):
            case ("Keyb"):
              listViewData.Columns.Add(columnName,150);
              break;
            case ("ObjectRevision"):
              listViewData.Columns.Add(columnName,40);                
              break;
            case ("Denom1"):
            case ("State"):
            case ("OperationalStatus"):
              listViewData.Columns.Add(columnName,75);                
              break;
            case ("LongDescription") :
            case ("Site") :
            case ("FunctionKeya") :
              listViewData.Columns.Add(columnName,75);                
              break;
          }
          
          break;
      }
    }

    /// <summary>
    /// This method rearranges the listview after intializing all the columns
    /// and rows of the listview with the contents of the datatable.
    /// THIS METHOD IS AD-HOC. ONLY USED FOR PROJECT OBJECT.
    /// </summary>
    private void RearrangeForObject()
    {
      // One buffer per moved column, each sized to the item count. Every item therefore needs at
      // least eight subitems, and the list at least eight headers, or the index reads and removals
      // throw. With no items the buffers are empty, but the headers are still removed and
      // re-inserted.
      string[] tmpRevision = new string[listViewData.Items.Count];
      string[] tmpDesc = new string[listViewData.Items.Count];
      string[] tmpClassName = new string[listViewData.Items.Count];
      string[] tmpChanKeya = new string[listViewData.Items.Count];
      string[] tmpChanKeyb = new string[listViewData.Items.Count];

      // Values are copied out before anything is removed, because the removals shift every higher
      // index.
      for(int index = 0; index<listViewData.Items.Count; index++)
      {
        tmpRevision[index] = listViewData.Items[index].SubItems[7].Text;
      }

      for(int index= 0; index<listViewData.Items.Count; index ++)
      {
        tmpDesc[index] = listViewData.Items[index].SubItems[3].Text;
      }

      for(int index= 0; index<listViewData.Items.Count; index ++)
      {
        tmpChanKeya[index] = listViewData.Items[index].SubItems[2].Text;
      }

      for(int index = 0; index<listViewData.Items.Count; index++)
      {
        tmpChanKeyb[index] = listViewData.Items[index].SubItems[1].Text;
      }
      
      for(int index = 0; index<listViewData.Items.Count; index++)
      {
        tmpClassName[index] = listViewData.Items[index].SubItems[0].Text;
      }


      // Removal runs from the highest index down, so positions 3, 2, 1 and 0 still point at the
      // original columns when their turn comes.
      listViewData.Columns.RemoveAt(7);
      listViewData.Columns.RemoveAt(3);
      listViewData.Columns.RemoveAt(2);
      listViewData.Columns.RemoveAt(1);
      listViewData.Columns.RemoveAt(0);

      // The subitems are removed in the same descending order as the headers, keeping each item's
      // cells aligned with the remaining columns.
      for(int index = 0; index<listViewData.Items.Count;index++)
      {
        listViewData.Items[index].SubItems.RemoveAt(7);
        listViewData.Items[index].SubItems.RemoveAt(3);
        listViewData.Items[index].SubItems.RemoveAt(2);
        listViewData.Items[index].SubItems.RemoveAt(1);
        listViewData.Items[index].SubItems.RemoveAt(0);
      }

      // Each insert at 0 pushes the previous ones right. The final header order is therefore
      // ClassName, Keya, Denom1, Keyb, ObjectRevision, followed by the columns that were not
      // moved.
      listViewData.Columns.Insert(0,"ObjectRevision",40);
      listViewData.Columns.Insert(0,"Keyb",100);
      listViewData.Columns.Insert(0,"Denom1",125);
      listViewData.Columns.Insert(0,"Keya",125);
      listViewData.Columns.Insert(0,"ClassName",100);

      // The subitems are also inserted at 0, so the last one inserted ends up first. The final
      // cell order is the old subitem 2 under the name ClassName, old 1 as Keya, old 3 as Denom1,
      // old 7 as Keyb, and old 0 as ObjectRevision.
      for(int index = 0; index<listViewData.Items.Count; index ++)
      {
        ListViewItem.ListViewSubItem tmpItem;
        ListViewItem.ListViewSubItem tmpItem1;
        ListViewItem.ListViewSubItem tmpItem2;
        ListViewItem.ListViewSubItem tmpItem3;
        
        tmpItem2 = new ListViewItem.ListViewSubItem();
        tmpItem2.Name = "ObjectRevision";
        tmpItem2.Text = tmpClassName[index];
        listViewData.Items[index].SubItems.Insert(0,tmpItem2);

        tmpItem1 = new ListViewItem.ListViewSubItem();
        tmpItem1.Name = "Keyb";
        tmpItem1.Text = tmpRevision[index];
        listViewData.Items[index].SubItems.Insert(0,tmpItem1);

        tmpItem = new ListViewItem.ListViewSubItem();
        tmpItem.Name = "Denom1";
        tmpItem.Text = tmpDesc[index];
        listViewData.Items[index].SubItems.Insert(0,tmpItem);

        tmpItem1 = new ListViewItem.ListViewSubItem();
        tmpItem1.Name = "Keya";
        tmpItem1.Text = tmpChanKeyb[index];
        listViewData.Items[index].SubItems.Insert(0,tmpItem1);

        tmpItem3 = new ListViewItem.ListViewSubItem();
        tmpItem3.Name = "ClassName";
        tmpItem3.Text = tmpChanKeya[index];
        // After this insert each item again has one subitem per header, with the five moved cells
        // in front.
        listViewData.Items[index].SubItems.Insert(0,tmpItem3);
      }
    }

    /// <summary>
    /// This method collects the business object parameters from the selected item
    /// of the listview.
    /// </summary>    
    private void GetSelectedValues()
    {
      // Starts a new table on each call, so only the latest confirmed row's values are ever
      // returned.
      businessObjectParameters = new Hashtable();
      
      // Every branch reads SelectedItems[0], so callers must make sure a row is selected. A name
      // that has no subitem would make the lookup return null and reading Text would then throw.
      switch(businessObjectType)
      {
        case BusinessObjectType.Class:

          businessObjectParameters.Add("CLASS",this.listViewData.SelectedItems[0].SubItems["ClassName"].Text);
        
        break;

        case BusinessObjectType.TechnicalClass:
        
          businessObjectParameters.Add("TECHNICAL_CLASS",this.listViewData.SelectedItems[0].SubItems["TechnicalClass"].Text);
          businessObjectParameters.Add("TECHNICAL_CLASS_DESC",this.listViewData.SelectedItems[0].SubItems["Description"].Text);
        
        break;

        case BusinessObjectType.Plant :
        
          // The plant key is read from the hidden zero-width PltSq column. The other values come
          // from visible columns.
          businessObjectParameters.Add("PLANT",this.listViewData.SelectedItems[0].SubItems["PltSq"].Text);
          businessObjectParameters.Add("PLANT_NAME",this.listViewData.SelectedItems[0].SubItems["PltName"].Text);
          businessObjectParameters.Add("PLANT_DESCRIPTION",this.listViewData.SelectedItems[0].SubItems["Denom1"].Text);
          businessObjectParameters.Add("STANDARD",this.listViewData.SelectedItems[0].SubItems["StdName"].Text);

          break;

        case BusinessObjectType.ConfigStandard:
        case BusinessObjectType.PartStandard:
          
          businessObjectParameters.Add("STANDARD",this.listViewData.SelectedItems[0].SubItems["StdSq"].Text);
          businessObjectParameters.Add("STANDARD_NAME",this.listViewData.SelectedItems[0].SubItems["StdName"].Text);
          businessObjectParameters.Add("STANDARD_DESCRIPTION",this.listViewData.SelectedItems[0].SubItems["Denom1"].Text);

          break;
        
        case BusinessObjectType.ManufacturerInfo:
        
          businessObjectParameters.Add("MANUFACTURER_INFO",this.listViewData.SelectedItems[0].SubItems["ManufacturerId"].Text);

          break;

        case BusinessObjectType.SupplierInfo:
        
          businessObjectParameters.Add("SUPPLIER_INFO",this.listViewData.SelectedItems[0].SubItems["SupplierId"].Text);

          break;

        case BusinessObjectType.UserAllowedSites:

          businessObjectParameters.Add("USER_ALLOWED_SITE",this.listViewData.SelectedItems[0].SubItems["Contract"].Text);

          break;

        case BusinessObjectType.DocumentClass:
        case BusinessObjectType.DocumentIssue:
        
          businessObjectParameters.Add("CLASS",this.listViewData.SelectedItems[0].SubItems["DocClass"].Text);
          
          break;

        case BusinessObjectType.DesignObject:
        
          // Subitem key lookup ignores case, so KeyA finds the subitem that RearrangeForObject
          // named Keya.
          businessObjectParameters.Add("OBJECT",this.listViewData.SelectedItems[0].SubItems["KeyA"].Text);
          break;
      }
    }

    private void InitializeSortingListView()
    {
      // Always sorts on the first column, whatever the business object type.
      lvwSorter = new ListViewColumnSorter(0);
      listViewData.ListViewItemSorter = lvwSorter;
      listViewData.Sort();
    }
    
    /// <summary>
    /// Sets up the sorter of the listview and sorts it. Design objects are sorted
    /// on the second column, all other business object types on the first column.
    /// </summary>
    /// <param name="type">BusinessObjectType</param>
    private void InitializeSortingListView(BusinessObjectType type)
    {
      // Only the design object layout needs a different starting column. Every other type starts
      // on column 0.
      switch(type)
      {
        case BusinessObjectType.DesignObject:
          lvwSorter = new ListViewColumnSorter(1);
          break;
        default:
          lvwSorter = new ListViewColumnSorter(0);
          break;
      }

      // The sorter has to be attached to the list before Sort, or sorting would use the previous
      // comparer.
      listViewData.ListViewItemSorter = lvwSorter;
      listViewData.Sort();
    }

    /// <summary>
    /// A read/write property for the Hashtable containing the business object parameters
    /// like plant, standard s etc.
    /// The get accessor returns the value of businessObjectParameters.
    /// The set accessor sets the value of businessObjectParameters with the value passed.
    /// </summary>
    [Browsable(false)]  
    public Hashtable BusinessObjectParameters
    {
      get
      {
        // Returns null until OK or a double click has stored values from a selected row.
        if(businessObjectParameters != null)
        {
          return businessObjectParameters;
        }

        return null;
      }
      set 
      {
        businessObjectParameters = value;
      }
    }
    
    /// <summary>
    /// A read/write property for the selected row of the ListView, which is displayed
    /// when the LOV dialog is clicked for any BusinessObjectType.
    /// The get accessor returns the value of the selected row value.
    /// The set accessor sets the value of the selected row value with the value passed.
    /// </summary>
    public int SelectedRow
    {
      get 
      {
        // Returns whatever value was last assigned; nothing in the dialog writes this value.
        return this.selectedRow;
      }
      set 
      {
        this.selectedRow = value;
      }
    }

      /// <summary>
      /// A read/write property for the LocalizeEngine componet. Setting it translates the Text of
      /// the form and of the listview columns for the business object type.
      /// </summary>
      public LocalizeEngine Translator
    {
        get
        {
            return this.translator;
        }
        set
        {
            // Must be assigned after the parameterised constructor has set the business object
            // type. A null value would make the next call throw.
            this.translator = value;
            // The designer-set texts are translated first. After that, the title gets the type
            // name appended and each header is translated.
            this.translator.TranslateForm("LOVDialog", this);
            // Appends to the current title, so each assignment adds another type name. For
            // example, "List Of Values : " becomes "List Of Values :  " followed by the translated
            // type name.
            this.Text = this.Text + " " + this.translator.LoadString("BusinessObjectType." + this.businessObjectType.ToString());

            if (this.listViewData.Columns.Count > 0)
            {
                for (int i = 0; i < this.listViewData.Columns.Count; i++)
                {
                    // The resource key is the form name, the type and the current header text. For
                    // a plant column it reads "LOVDialog.Plant.PltName". A second assignment would
                    // use the already translated header text in the key.
                    this.listViewData.Columns[i].Text = this.translator.LoadString(this.Name + "." + this.businessObjectType.ToString() + "." + this.listViewData.Columns[i].Text);
                }
            }            
        }
    }
  }
}
