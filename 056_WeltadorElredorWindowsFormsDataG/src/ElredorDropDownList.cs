/*
 * Hosts a read-only text box and a drop button that open a resizable popup window, which holds a
 * list view, list box, tree view, data grid or any custom control. The popup is created lazily by
 * the frmDropDown property, which then runs the public setters again so that every stored option
 * is passed on to it. A click on the drop button, or F4 and Alt+arrow keys, flips buttonPressed
 * and calls ResetDropDown, which shows the popup modally below the editor or hides it. Choosing an
 * item through a click, Enter, arrow keys or a double click copies its text into the text box and
 * closes the popup. In design mode with a designer host, list controls are created through the
 * host so that they are serialized with the grid.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.ComponentModel.Design;
using Weltador.Elredor.Core;
using Weltador.Elredor.Windows.Forms;
using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.Windows.Forms.Interfaces;
using Weltador.Elredor.ThemeManager;


namespace Weltador.Elredor.Windows.Forms.DataGrid
{
   /// <summary>
   /// This control works exactly like the DataGridTextColumn.ComboBox control, but you can embed ListView, ListBox, or TreeView components as a dropdown
   /// </summary>   
    [ToolboxItem(false)]
    public class ElredorDropDownList : UserControl, IElredorDataGridEditorText, IElredorDataGridEditorDropDown, IElredorThemeable
    {
    /// <summary>
    /// Occurs when the user clicks dropdown button of the dropdown list control. 
    /// </summary>
		[ToolboxItem(true)]
		public event EventHandler ShowDropDownWindow;
    /// <summary>
    /// Occurs when a list control has been added to the drop down window.
    /// </summary>
    [ToolboxItem(true)]
    public event EventHandler ListControlAdded;
    /// <summary>
    /// When true and a designer host is available, ListType creates its list controls as designer
    /// components rather than plain instances.
    /// </summary>
    internal bool serializeDropDownList = true;
    private bool showResizer = true;
    private bool showHeader = true;
    private bool autoHeight = true;
    /// <summary>
    /// -1 means the popup follows the editor width, which ResetDropDownWidth applies; a positive
    /// value fixes the popup width.
    /// </summary>
    private int dropDownWidth = -1;
    /// <summary>
    /// Stored in scaled pixels, so on high-DPI screens the default 112 grows with the scale factor.
    /// </summary>
    private int maximumHeight = ElredorDPIUtilities.Scale(112);
    private string name = "";
    /// <summary>
    /// -1 never equals a real button height, so the first ButtonDownImage call always builds the
    /// cached image.
    /// </summary>
    private int prevHeight = -1;
    /// <summary>
    /// The owning grid, found in OnParentChanged when the editor is placed directly on an
    /// ElredorDataGrid; it supplies the designer host and change service.
    /// </summary>
    internal ElredorDataGrid dataGrid;
    public ElredorDropDownList()
    {
			// Paints through the control's own Paint event with double buffering; CustomDraw later
			// switches UserPaint on or off.
			SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
      InitializeComponent();
			this.Padding = new Padding(DPIValue.S2, DPIValue.S4, DPIValue.S1, DPIValue.S4);
      BackColor = ColorEx.GridBackColor;
			ForeColor = ColorEx.GridForeColor;
      textBox1.ForeColor = ColorEx.GridForeColor;
      // Focus leaving the drop button is reported as this control's own LostFocus, so the grid
      // sees one editor losing focus.
      dropButton.LostFocus += new EventHandler(dropButton_LostFocus);
      dropButton.OwnerControls = new Control[] { textBox1 };
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Only managed disposal releases the cached drop image; the popup window is not disposed
      // here.
      if (disposing)
      {
        if (dropImage != null)
        {
          dropImage.Dispose();
          dropImage = null;
        }

        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private TextBoxEx textBox1;
    private ResizableDropDown _frmDropDown;
    private ElredorLovButtonEx dropButton;

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.textBox1 = new TextBoxEx();
      this.dropButton = new ElredorLovButtonEx();
      this.SuspendLayout();
      // 
      // textBox1
      // 
      this.textBox1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
      this.textBox1.BorderStyle = BorderStyle.None;
      this.textBox1.Location = new Point(2, 1);
      this.textBox1.Name = "textBox1";
      this.textBox1.ReadOnly = true;
      this.textBox1.Size = new Size(118, 13);
      this.textBox1.TabIndex = 2;
      this.textBox1.UseThemes = false;
      // 
      // dropButton
      // 
      this.dropButton.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right);
      this.dropButton.Appearance = ElredorLovButtonEx.ButtonAppearance.Flat;
      this.dropButton.BackColor = SystemColors.Control;
      this.dropButton.Cursor = Cursors.Arrow;
      this.dropButton.IconColor = SystemColors.ControlDarkDark;
      this.dropButton.IconOffset = new Point(1, 4);
      this.dropButton.Location = new Point(120, 1);
      this.dropButton.Name = "dropButton";
      this.dropButton.Size = new Size(15, 16);
      this.dropButton.TabIndex = 5;
      this.dropButton.Click += new EventHandler(this.dropButton_Click);
      // 
      // ElredorDropDownList
      // 
      this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.BackColor = Color.White;
      this.Controls.Add(this.dropButton);
      this.Controls.Add(this.textBox1);
      this.Name = "ElredorDropDownList";
			this.Size = new System.Drawing.Size(136, 18);
			this.Paint += ElredorDropDownList_Paint;
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion

    /// <summary>
    /// Gets or Sets a value indicating whether drop down resizer is to be shown.
    /// </summary>
    [DefaultValue(true)]
    [Description("Gets or Sets a value indicating show resizing icon in one of four corners.")]
    public bool ShowDropDownResizer
    {
      // The value is kept even when no popup exists yet, and the frmDropDown getter applies it
      // once the popup is created.
      get { return showResizer; }
      set
      {
        showResizer = value;
        if (_frmDropDown != null)
        {
          _frmDropDown.ShowResizer = showResizer;
        }
      }
    }

      /// <summary>
    /// Gets or Sets a value indicating whether drop down maximizer is to be shown.
    /// </summary>
    [Description("Gets or Sets a value indicating show maximizer in top or bottom right area.")]
    [DefaultValue(false)]
    public bool ShowDropDownMaximizer
    {
      get { return showMaximizer; }
      set
      {
        showMaximizer = value;
        if (_frmDropDown != null)
        {
          _frmDropDown.ShowMaximizer = showMaximizer;
        }
      }
    }

      /// <summary>
    /// Gets or Sets a value indicating whether drop down header is to be shown.
    /// </summary>
    [DefaultValue(true)]
    [Description("Gets or Sets a value indicating show header in top or bottom area.")]
    public bool ShowDropDownHeader
    {
      get { return showHeader; }
      set
      {
        showHeader = value;
        if (_frmDropDown != null)
        {
          _frmDropDown.ShowHeader = showHeader;
        }
      }
    }

    /// <summary>
    /// Returns the TextBox control of the DropDownList.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ElredorTextBox TextControl
    {
      get
      {
        return textBox1;
      }
    }
    [DefaultValue(-1)]
    [Description("Gets or Sets a value indicating drop down width. if value=-1 then dropDownWidth=editor width")]
    public int DropDownWidth
    {
      get { return dropDownWidth; }
      set
      {
        dropDownWidth = value;
        if (_frmDropDown != null)
        {
          // The popup keeps its own copy of the setting so it can tell whether to follow the
          // editor width later on.
          frmDropDown.dropDownWidth = dropDownWidth;
          if (dropDownWidth > 0)
          {
            // A positive value sets the width at once; -1 leaves it to ResetDropDownWidth.
            frmDropDown.Width = dropDownWidth; // init width
          }
        }
      }
    }
    [DefaultValue(true)]
    public bool AutoHeight
    {
      get { return autoHeight; }
      set
      {
        autoHeight = value;
        if (_frmDropDown != null)
        {
          // Hands the flag to the popup, which uses it when it sizes itself to its content.
          _frmDropDown.autoHeight = value;
        }
      }
    }
    [DefaultValue(112)]
    public int MaximumHeight
    {
      get { return maximumHeight; }
      set
      {
        maximumHeight = value;
        if (_frmDropDown != null)
        {
          // The popup height is recomputed at once, so a smaller maximum shrinks an open list
          // straight away.
          _frmDropDown.maximumHeight = value;
          _frmDropDown.ResetHeight(true);
        }
      }
    }
    /// <summary>
    /// Hidden from the designer and from serialization, since the grid positions and sizes the
    /// editor itself.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new Size Size
    {
      get
      {
        return base.Size;
      }
      set
      {
        base.Size = value;
      }
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new Point Location
    {
      get
      {
        return base.Location;
      }
      set
      {
        base.Location = value;
      }
    }
    /// <summary>
    /// Set the name of the DropDown list when it is a designtime Custom property, selected entry from the property grid will be used as part of the custom list name
    /// </summary>
    [DefaultValue("")]
    public string ListName
    {
      get
      {
        return name;
      }
      set
      {
        // Spaces are removed so the name can form part of a designer component name; for example
        // "My List" is stored as "MyList".
        name = value;
        //remove spaces from the string
        name = name.Replace(" ", "");
      }
    }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int SelectionLength
    {
      get { return textBox1.SelectionLength; }
      set { textBox1.SelectionLength = value; }
    }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int SelectionStart
    {
      get { return textBox1.SelectionStart; }
      set { textBox1.SelectionStart = value; }
    }
    [DefaultValue(typeof(ColorEx), "GridBackColor")]
    public override Color BackColor
    {
      get
      {
        return base.BackColor;
      }
      set
      {
        // The text box receives the color as well, so its area matches the editor background.
        textBox1.BackColor = value;
        base.BackColor = value;
      }
    }
    [DefaultValue("")]
    public override string Text
    {
      get
      {
        return textBox1.Text;
      }
      set
      {
        textBox1.Text = value;
      }
    }
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [Editor("Weltador.Elredor.Windows.Forms.DataGrid.Design.AddCustomControl, Weltador.Elredor.Windows.Forms.DataGrid.Design",typeof(UITypeEditor))]
    [Description("Gets or sets the custom control.")]
    public Control CustomList
    {
      get
      {
        // Once the popup exists, the control actually hosted in it is the source of truth; before
        // that, the pending customList is returned.
        if (_frmDropDown != null)
          return _frmDropDown.FloatingControl;
        else
          return customList;
      }
      set
      {
        customList = value;
        // Controls that implement IElredorDropDownList get a back reference to this editor.
        if (customList is IElredorDropDownList)
          ((IElredorDropDownList)customList).DropDownControl = this;
        if (_frmDropDown != null)
        {
          if (value != null)
          {
            // The control is placed in the popup and its selection events are wired, so picking an
            // item updates the text.
            _frmDropDown.SetCustomList(value);
            SetEvents(value);
          }
          else
            _frmDropDown.FloatingControl = null;
        }
      }
    }

    /// <summary>
    /// If the DropDownList has the keyboard focus.
    /// </summary>
    [Browsable(false)]
    public override bool Focused
    {
      get
      {
        // The text box holds the focus for the editor, so its state is what gets reported.
        return textBox1.Focused;
      }
    }

    /// <summary>
    /// Builds a designer site name from the list name and a type suffix, for example "Cities" with
    /// ListBox gives "Cities_ListBox".
    /// </summary>
    internal string GetSiteName(string ctrlName, ElredorDataGridDropDownListType listType)
    {
			// With no list name, the instance hash code gives a name that does not clash with
			// other editors on the same form.
			if (ElredorString.IsEmpty(ctrlName))
        ctrlName = "dropDownList" + GetHashCode().ToString();
      switch (listType)
      {
        case ElredorDataGridDropDownListType.ListView:
          ctrlName += "_ListView";
          break;
        case ElredorDataGridDropDownListType.ListBox:
          ctrlName += "_ListBox";
          break;
        case ElredorDataGridDropDownListType.TreeView:
          ctrlName += "_TreeView";
          break;
        case ElredorDataGridDropDownListType.DataGrid:
          ctrlName += "_DataGrid";
          break;
        case ElredorDataGridDropDownListType.Custom:
          ctrlName += "_Custom";
          break;
      }

      return ctrlName;
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [RefreshProperties(RefreshProperties.All)]
    [DefaultValue(typeof(ElredorDataGridDropDownListType), "ListView")]
    public ElredorDataGridDropDownListType ListType
    {
      get
      {
        // Reading this property creates the popup through frmDropDown if it does not exist yet;
        // the type follows the hosted control, and anything unrecognised counts as Custom.
        if (frmDropDown.FloatingControl is Weltador.Elredor.Windows.Forms.DataGrid.ElredorGridListView)
          return ElredorDataGridDropDownListType.ListView;
        else if (frmDropDown.FloatingControl is ElredorGridListBox)
          return ElredorDataGridDropDownListType.ListBox;
        else if (frmDropDown.FloatingControl is ElredorDataGrid)
          return ElredorDataGridDropDownListType.DataGrid;
        else if (frmDropDown.FloatingControl is ElredorGridTreeView)
          return ElredorDataGridDropDownListType.TreeView;
        else
          return ElredorDataGridDropDownListType.Custom;
      }
      set
      {
        //when designer host is gone. do not try to keep the reference.
        if (!DesignMode)
          listType = value;

        // In the designer, the old list component is destroyed through the host before a new one
        // takes its place.
        if (DesignMode && dataGrid != null && dataGrid.GridIDesignerHost != null && _frmDropDown != null && _frmDropDown.FloatingControl != null)
          dataGrid.GridIDesignerHost.DestroyComponent(frmDropDown.FloatingControl);
        switch (value)
        {
          case ElredorDataGridDropDownListType.DataGrid:
            ElredorDataGrid elredorDataGrid = null;
            // The designer branch lets the host create and name the component, so Init is called
            // with setName false; the other branch names the control itself and wires its events.
            if (serializeDropDownList && DesignMode && dataGrid != null && dataGrid.GridIDesignerHost != null)
            {
              elredorDataGrid = (ElredorDataGrid)dataGrid.CreateComponent(typeof(ElredorDataGrid), GetSiteName(name, ElredorDataGridDropDownListType.DataGrid));
              InitGrid(elredorDataGrid, false);
            }
            else
            {
              elredorDataGrid = NewDataGrid();
              elredorDataGrid.Name = GetSiteName(name, ElredorDataGridDropDownListType.DataGrid);
              SetEvents(elredorDataGrid);
            }
            // Without a popup, the new control waits in customList until frmDropDown installs it.
            if (_frmDropDown != null)
              _frmDropDown.SetCustomList(elredorDataGrid);
            else
              customList = elredorDataGrid;
            break;
          case ElredorDataGridDropDownListType.ListBox:
            ElredorGridListBox elredorGridListBoxLB = null;
            if (serializeDropDownList && DesignMode && dataGrid != null && dataGrid.GridIDesignerHost != null)
            {
              elredorGridListBoxLB = (ElredorGridListBox)dataGrid.CreateComponent(typeof(ElredorGridListBox), GetSiteName(name, ElredorDataGridDropDownListType.ListBox));
              InitListBox(elredorGridListBoxLB, false);
            }
            else
            {
              elredorGridListBoxLB = (ElredorGridListBox)NewListBox();
              elredorGridListBoxLB.Name = GetSiteName(name, ElredorDataGridDropDownListType.ListBox);
              SetEvents(elredorGridListBoxLB);
            }
            ((IElredorDropDownList)elredorGridListBoxLB).DropDownControl = this;
            if (_frmDropDown != null)
              _frmDropDown.SetCustomList(elredorGridListBoxLB);
            else
              customList = elredorGridListBoxLB;
            break;
          case ElredorDataGridDropDownListType.ListView:
            ElredorGridListView elredorGridListView = null;
            ColumnHeader columnHeader = null;
            if (serializeDropDownList && DesignMode && dataGrid != null && dataGrid.GridIDesignerHost != null)
            {
              elredorGridListView = (ElredorGridListView)dataGrid.CreateComponent(typeof(ElredorGridListView), GetSiteName(name, ElredorDataGridDropDownListType.ListView));
              InitListView(elredorGridListView, false);
              ((IElredorDropDownList)elredorGridListView).DropDownControl = this;
              // In the designer the column comes from SerializeColumn, so the column is persisted
              // with the list view.
              columnHeader = elredorGridListView.SerializeColumn();
              elredorGridListView.Columns.Add(columnHeader);
            }
            else
            {
              elredorGridListView = (ElredorGridListView)NewListView();
              ((IElredorDropDownList)elredorGridListView).DropDownControl = this;
              elredorGridListView.Name = GetSiteName(name, ElredorDataGridDropDownListType.ListView);
              columnHeader = elredorGridListView.Columns.Add("Column1");
              SetEvents(elredorGridListView);
            }
            // The tag marks the single default column, and the header is hidden so the list looks
            // like a plain list.
            columnHeader.Tag = "ElredorDataGridDropDownListView";
            elredorGridListView.HeaderStyle = ColumnHeaderStyle.None;
            if (_frmDropDown != null)
              _frmDropDown.SetCustomList(elredorGridListView);
            else
              customList = elredorGridListView;
            break;
          case ElredorDataGridDropDownListType.TreeView:
            ElredorGridTreeView elredorGridTreeView = null;
            if (serializeDropDownList && DesignMode && dataGrid != null && dataGrid.GridIDesignerHost != null)
            {
              elredorGridTreeView = (ElredorGridTreeView)dataGrid.CreateComponent(typeof(ElredorGridTreeView), GetSiteName(name, ElredorDataGridDropDownListType.TreeView));
              InitTreeView(elredorGridTreeView, false);
            }
            else
            {
              elredorGridTreeView = (ElredorGridTreeView)NewTreeView();
              elredorGridTreeView.Name = GetSiteName(name, ElredorDataGridDropDownListType.TreeView);
              SetEvents(elredorGridTreeView);
            }
            if (_frmDropDown != null)
              _frmDropDown.SetCustomList(elredorGridTreeView);
            else
              customList = elredorGridTreeView;
            break;
        }
      }
    }


    [DefaultValue(true)]
    public bool ReadOnly
    {
      get { return textBox1.ReadOnly; }
      set
      {
        // While AlwaysReadOnly is set, requests to make the text box editable are ignored.
        if (!alwaysReadOnly)
        {
          textBox1.ReadOnly = value;
        }
      }
    }
    private bool alwaysReadOnly = false;
    [DefaultValue(false)]
    public bool AlwaysReadOnly
    {
      get { return alwaysReadOnly; }
      set
      {
        alwaysReadOnly = value;
        // Turning AlwaysReadOnly on forces read-only at once; turning it off leaves ReadOnly as it
        // was.
        if (value)
          textBox1.ReadOnly = true;
      }
    }
    /// <summary>
    /// True while the popup is meant to be open; ShowDropDown exposes it, and clicks, selections,
    /// resizing and popup deactivation reset it.
    /// </summary>
    private bool buttonPressed;
    private bool showMaximizer;
    /// <summary>
    /// Holds the boxed list type chosen at run time; it stays null in design mode.
    /// </summary>
    private object listType;
    private Control customList;
    private Form parentForm;

    private ResizableDropDown frmDropDown
    {
      get
      {
        if (_frmDropDown == null)
        {
          // The top-level form may be an explorer form whose Explorer is passed to the popup;
          // otherwise null is passed.
          var topLevelForm = TopLevelControl as IElredorExplorerForm;
          var explorer = topLevelForm != null ? topLevelForm.Explorer : null;
          // _frmDropDown is assigned before the setters below run, so their null checks pass and
          // they write into this window instead of creating a new one.
          _frmDropDown = new ResizableDropDown(this, explorer);
          _frmDropDown.OwnerHeight = Height;

         
          _frmDropDown.Deactivate += new EventHandler(frmDropDown_Deactivate);
          _frmDropDown.ControlAdded += new ControlEventHandler(frmDropDown_ControlAdded);
          _frmDropDown.dataGrid = dataGrid;

          Form form = FindForm();
          // The popup follows the themed form's UseThemes setting.
          if (form is IElredorThemedContainer)
            _frmDropDown.UseThemes = ((IElredorThemedContainer)(form)).UseThemes;
          
        
          // Assigning each property to its own value pushes the stored setting into the newly
          // created popup.
          AutoHeight = autoHeight;

          //if (listType==null), then it is serialized type //else it is desingtime propertyChanged value.
          if (customList == null && listType != null) 
            ListType = (ElredorDataGridDropDownListType)listType;
          else if (customList != null)
            CustomList = customList;

          // Width and maximum height are applied after the list control is installed.
          DropDownWidth = dropDownWidth;
          MaximumHeight = maximumHeight;
          // When neither a list type nor a custom list was given, a list view is used by default.
          if (_frmDropDown.FloatingControl == null) // This means drop down list type is not chosen at the design time
            ListType = ElredorDataGridDropDownListType.ListView;
          // A ColorsListBox popup is never resizable, whatever ShowDropDownResizer held.
          if (CustomList is ColorsListBox)
            showResizer = false;
          ShowDropDownResizer = showResizer;
          ShowDropDownMaximizer = showMaximizer;
          ShowDropDownHeader = showHeader;
        }
        return _frmDropDown;
      }
    }
    /// <summary>
    /// Handles the HandleCreated event of the ElredorDropDownList control. 
    /// </summary>
    /// <param name="e">The EventArgs instance containing the event data.</param>
    protected override void OnHandleCreated(EventArgs e)
    {
      base.OnHandleCreated(e);
      // The theme is applied only at run time, so the designer keeps the default colors.
      if (!DesignMode)
        ElredorThemeManager.ApplyThemeOnControl(this);
    }

    /// <summary>
    /// Handles the Resize event of the ElredorDropDownList control.
    /// </summary>
    /// <param name="e">The EventArgs instance containing the event data.</param>
    protected override void  OnResize(EventArgs e)
    {
      base.OnResize(e);
      // A resize closes the logical open state, so the next button click opens the popup rather
      // than toggling it shut.
      buttonPressed = false;

      // Checking the field rather than the property keeps a resize from creating the popup.
      if (_frmDropDown != null)
      {
        ResetDropDownWidth();
      }
    }

      /// <summary>
    /// Called when the user strokes a key while the focus is on the ElredorDropDownList.
    /// </summary>
    protected override void OnKeyDown(KeyEventArgs e)
    {
      switch (e.KeyData)
      {
        // Escape and Alt+Up always close; F4 and Alt+Down toggle, as in a standard combo box.
        case (Keys.Escape):
        case (Keys.Alt | Keys.Up):
          ShowDropDown = false;
          break;
        case (Keys.F4):
        case (Keys.Alt | Keys.Down):
          ShowDropDown = !ShowDropDown;
          break;
      }
      base.OnKeyDown(e);
    }

    /// <summary>
    /// Handles the TextChanged event of the ElredorDropDownList control.
    /// </summary>
    /// <param name="e">The EventArgs instance containing the event data.</param>
    protected override void OnTextChanged(EventArgs e)
    { 
      base.OnTextChanged(e);

      // Text changes are forwarded to DataGridEditorValueChanged subscribers so the grid sees
      // edits.
      if (valueChanged!=null)
        valueChanged(this, e);
    }

    /// <summary>
    /// Handles the ParentChanged event of the ElredorDropDownList control.
    /// </summary>
    /// <param name="e">EventArgs instance containing the event data</param>
    protected override void OnParentChanged(EventArgs e)
    {
      base.OnParentChanged(e);
      // The grid is looked up only once; later parent changes keep the first grid found.
      if(dataGrid==null)
      {
        //search the dataGrid object
        dataGrid = Parent as ElredorDataGrid;
        if (_frmDropDown != null)
        {
          _frmDropDown.dataGrid = dataGrid;
        }
        if (dataGrid != null)
        {
          //if customList==null, then set DrodownListType, otherwise do nothing
          if ((_frmDropDown != null && _frmDropDown.FloatingControl == null) || (customList == null && serializeDropDownList))
            ListType = ElredorDataGridDropDownListType.ListView;

          // Only a fully opaque grid background is copied, since a control's BackColor cannot be
          // made partly transparent by default.
          if (dataGrid.BackColor.A == 255)
            BackColor = dataGrid.BackColor;
        }
      }
    }


    /// <summary>
    /// Focuses the text displayed in the DropDownList.
    /// </summary>
    public new void Focus()
    {
            // Focus goes to the inner text box, which is where typing and selection happen.
            textBox1.Focus();
    }
    internal BindingContext BindingContextEx
    {
      get
      {
        return base.BindingContext;
      }
      set
      {
        base.BindingContext = value;
        // The setter creates the popup if needed and passes the binding context to it and to its
        // list, so data-bound lists share currency with the editor.
        frmDropDown.BindingContext = value;
        if (frmDropDown.FloatingControl != null)
          frmDropDown.FloatingControl.BindingContext = value;
      }
    }

    #region controls
    internal ElredorDataGrid NewDataGrid()
    {
      ElredorDataGrid ctrl = new ElredorDataGrid();
      InitGrid(ctrl, true);
      return ctrl;
    }

    internal void InitGrid(ElredorDataGrid list, bool setName)
    {
      if(setName)
        list.Name = "dataGrid1";
      // New list controls start at the editor size; the popup later sets the real width and
      // height.
      list.Size = new Size(Width, Height);
    }

    internal ListBox NewListBox()
    {
      ElredorGridListBox ctrl = new ElredorGridListBox();      
      InitListBox(ctrl, true);
      return ctrl;
    }

    internal void InitListBox(ListBox list, bool setName)
    {
      list.BorderStyle = BorderStyle.None;
      // Removing the handler before adding it keeps repeated Init calls from subscribing it twice.
      list.MouseMove -= list_MouseMove;
      list.MouseMove += new MouseEventHandler(list_MouseMove);
      if (setName)
        list.Name = "listBox1";
      list.Size = new Size(Width, Height);
      // IntegralHeight is turned off so the list box can take any height the popup gives it, not
      // only whole rows.
      list.IntegralHeight = false;
    }

    internal ListView NewListView()
    {
      ElredorGridListView ctrl = new ElredorGridListView();            
      InitListView(ctrl, true);
      return ctrl;
    }

    internal void InitListView(ListView list, bool setName)
    {
      list.AllowColumnReorder = true;
      list.BorderStyle = BorderStyle.None;
      list.MouseMove-=list_MouseMove;
      list.MouseMove += list_MouseMove;
      // Single selection is needed for list_MouseMove's hover selection, which skips multi-select
      // list views.
      list.MultiSelect = false;
      if(setName)
        list.Name = "listView1";
      list.Size = new Size(Width, Height);
      // Details view with full-row select, so the whole row under the mouse can be clicked.
      list.View = View.Details;
      list.FullRowSelect = true;
    }

    internal TreeView NewTreeView()
    {
      ElredorGridTreeView ctrl = new ElredorGridTreeView();      
      InitTreeView(ctrl, true);
      return ctrl;
    }

    internal void InitTreeView(TreeView list, bool setName)
    {
      list.BorderStyle = BorderStyle.None;
      if (setName)
        list.Name = "treeView1";
      list.Size = new Size(Width, Height);
      list.FullRowSelect = true;
    }
    internal void SetComponentDirty()
    {
      //this is added to make the serialized code persistent.
      if (CustomList != null && dataGrid.GridIComponentChangeService != null)
        dataGrid.GridIComponentChangeService.OnComponentChanged(CustomList, null, null, null);
    }


    #endregion
    //custom control has been added
    /// <summary>
    /// Raises the <see cref="E:ListControlAdded"/> event.
    /// </summary>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected internal virtual void OnListControlAdded(EventArgs e)
    {
      if (this.ListControlAdded != null)
        ListControlAdded(_frmDropDown.FloatingControl, e);
    }
    /// <summary>
    /// Called when the user pressed the dropButton
    /// </summary>    
    protected virtual void OnShowDropDownWindow(EventArgs e)
    {
      if (this.ShowDropDownWindow != null)
        ShowDropDownWindow(this,e);
    }
    //changes the width by calculation
    internal void ResetDropDownWidth()
    {
      // Only when no fixed width is set; for example an editor 136 pixels wide gives a popup 138
      // pixels wide.
      if (frmDropDown.dropDownWidth == -1)
        frmDropDown.Width = Width + 2; // +2 sets tje exact size
    }
    internal void AddCustomControl(string controlType)
    {
      //when designer host is gone. do not try to keep the reference.
      if (!DesignMode || dataGrid == null || dataGrid.GridIDesignerHost == null)
        return;
      if (frmDropDown.FloatingControl != null)
        dataGrid.GridIDesignerHost.DestroyComponent(frmDropDown.FloatingControl);

      Type customControlType = null;
      try
      {
        // Type.GetType returns null for a name it cannot resolve, and in that case nothing is
        // created.
        customControlType = Type.GetType(controlType);
      }
      catch (ArgumentNullException)
      {
        //do nothing
      }
      catch (System.Reflection.TargetInvocationException)
      {
        //do nothing
      }
      if (customControlType != null)
        CustomList = (Control)dataGrid.GridIDesignerHost.CreateComponent(customControlType, name + "_" + customControlType.Name);
    }
    private Form ParentForm()
    {
      // The form is looked up once and cached, and the cached form is used as the popup owner.
      if (parentForm == null)
        parentForm = FindForm();
      return parentForm;
    }

    private void SetEvents(Control list)
    {
      ListView lv = list as ListView;
      ListBox lb = list as ListBox;
      TreeView tv = list as TreeView;
      ElredorDataGrid grid = list as ElredorDataGrid;
      // Each handler is removed before it is added, so calling this more than once never leads to
      // duplicate selections.
      if (lv != null)
      {
        // List views and list boxes choose on a single click, while tree views and grids need a
        // double click.
        lv.Click -= listView1_Click;
        lv.Click += new EventHandler(listView1_Click);
      }
      else
        if (lb != null)
      {
        lb.Click -= listView1_Click;
        lb.Click += new EventHandler(listView1_Click);
      }
      else
          if (tv != null)
      {
        tv.DoubleClick -= treeView_DoubleClick;
        tv.DoubleClick += new EventHandler(treeView_DoubleClick);
      }
      else
              if (grid != null)
      {
        grid.DoubleClick -= dataGrid_DoubleClick;
        grid.DoubleClick += new ElredorMouseEventHandler(dataGrid_DoubleClick);
      }

      // Keyboard choosing with Enter and arrow keys is wired only for list views, list boxes and
      // custom controls.
      if (grid == null && tv == null)
      {
        list.KeyDown -= listView1_KeyDown;
        list.KeyDown += new KeyEventHandler(listView1_KeyDown);
        list.KeyUp -= list_KeyUp;
        list.KeyUp += new KeyEventHandler(list_KeyUp);
      }
      list.MouseMove -= new MouseEventHandler(list_MouseMove);
      list.MouseMove += new MouseEventHandler(list_MouseMove);
    }

    #region events

    private void frmDropDown_Deactivate(object sender, EventArgs e)
    {
      // When the popup loses activation, for example after a click outside it, it is closed and
      // the toggle state is cleared.
      buttonPressed = false;
      ResetDropDown(false);
    }

    private void frmDropDown_ControlAdded(object sender, ControlEventArgs e)
    {
      //custom control has been added
      if (_frmDropDown.FloatingControl != null)
        OnListControlAdded(e);
    }

    private void ResetDropDown(bool tryToShow)
    {
      if (tryToShow)
      {
        // With the button pressed, the popup is opened; otherwise tryToShow just hides it.
        if (buttonPressed)
        {
          textBox1.Focus();
          // ShowDropDownWindow is raised before positioning, so handlers can fill or change the
          // list first.
          OnShowDropDownWindow(new EventArgs());

          if (Visible)
          { 
            // Places the popup one pixel left of the editor and just under its bottom edge, in
            // screen coordinates.
            frmDropDown.Location = this.PointToScreen(new Point(-1, Height + 1));
            ResetDropDownWidth();
            // ShowDialog blocks, so ResetHeight runs only after the modal popup has closed.
            frmDropDown.ShowDialog(ParentForm());
            frmDropDown.ResetHeight(true);
          }

        }
        else
          frmDropDown.Hide();
        // After closing, focus goes back to the text box so keyboard editing can go on.
        if (!buttonPressed)
          textBox1.Focus();
      }
      else
      {
        // tryToShow false only hides a visible popup and never opens one.
        if (frmDropDown.Visible)
        {
          frmDropDown.Hide();
          if (!buttonPressed)
            textBox1.Focus();
        }
      }
    }

    private void dropButton_Click(object sender, EventArgs e)
    {
      // The button toggles, so a second click on it closes the open popup.
      buttonPressed = !buttonPressed;
      ResetDropDown(true);
    }

    private void list_MouseMove(object sender, MouseEventArgs e)
    {
      ListBox listBox = sender as ListBox;
      if (listBox != null)
      {
        // Hover selection: the item under the mouse becomes selected, and -1 means no item is
        // there.
        int item = listBox.IndexFromPoint(e.X, e.Y);
        if ((item > -1) && (listBox.SelectedIndex != item))
        {
          listBox.SetSelected(item, true);
        }
      }
      else
      {
        ListView listView = sender as ListView;
        // Multi-select list views are skipped, since hovering would change the user's selection.
        if (listView != null && !listView.MultiSelect)
        {
          ListViewItem item = listView.GetItemAt(e.X, e.Y);
          if (item != null)
            item.Selected = true;
        }
      }
    }

    private void listView1_KeyDown(object sender, KeyEventArgs e)
    {
      switch (e.KeyData)
      {
        case (Keys.Escape):
        case (Keys.Alt | Keys.Up):
          ShowDropDown = false;
          break;
        case (Keys.F4):
        case (Keys.Alt | Keys.Down):
          ShowDropDown = !ShowDropDown;
          break;
        case (Keys.Return):
          // Enter acts like a click on the hosted list, so the current selection is taken.
          listView1_Click(frmDropDown.FloatingControl, null);
          break;
      }
    }

    private void list_KeyUp(object sender, KeyEventArgs e)
    {
      switch (e.KeyData)
      {
        case (Keys.Up):
        case (Keys.Down):
          // Moving through the list with the arrow keys updates the text at once without closing
          // the popup.
          SetDisplayText(frmDropDown.FloatingControl);
          break;
      }
    }

    private void listView1_Click(object sender, EventArgs e)
    {
      // The text is taken first, then the popup is closed and focus goes back to the text box.
      SetDisplayText(sender);
      buttonPressed = false;
      ResetDropDown(true);      
    }

    private void SetDisplayText(object sender)
    {
      ListView lv = sender as ListView;
      ListBox listBox = sender as ListBox;

      if (listBox != null)
      {
        // A bound list box gives its SelectedValue; an unbound one falls back to the selected
        // item's text.
        if (listBox.SelectedValue != null)
          Text = listBox.SelectedValue.ToString();
        else if (listBox.SelectedItem != null)
           Text = listBox.SelectedItem.ToString();
      }
      else if (lv != null && lv.SelectedItems.Count > 0)
      {
        // Only the first selected list view item counts; with no selection the text stays the
        // same.
        Text = lv.SelectedItems[0].Text;
      }
    }

    private void treeView_DoubleClick(object sender, EventArgs e)
    {
      TreeView treeView = sender as TreeView;
      // A double click with no selected node is ignored, and the popup stays open.
      if (treeView.SelectedNode == null)
        return;
      // The node's display text becomes the editor text, and the popup then closes.
      Text = treeView.SelectedNode.Text;
      buttonPressed = false;
      ResetDropDown(true);
    }

    private void dataGrid_DoubleClick(object sender, ElredorMouseEventArgs e)
    {
      ElredorDataGrid grid = sender as ElredorDataGrid;
      // The text of the first selected cell is taken; a double click with no selection leaves the
      // popup open.
      if (grid.selection.cells.Count > 0)
      {

        Text = grid.selection.cells[0].Text;
        buttonPressed = false;
        ResetDropDown(true);
      }
    }

    private void dropButton_LostFocus(object sender, EventArgs e)
    {
      OnLostFocus(e);
    }
    #endregion

    #region IElredorDataGridEditorDropDown Members
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual bool ShowDropDown
    {
      get
      {
        // The flag reports the requested state, which can differ from the popup's visibility for a
        // moment while it opens.
        return buttonPressed;
      }
      set
      {
        buttonPressed = value;
        // Setting true opens the popup and false closes it, both through ResetDropDown.
        ResetDropDown(true);
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual Image ButtonDownImage(int height)
    {
      // Int32.MinValue is rejected, since subtracting the scaled margin from it would overflow.
      if (height == Int32.MinValue)
        throw new ArgumentOutOfRangeException("input", "input must be greater than Int32.MinValue");
      // The image is a little shorter than the cell; for example, where Scale(3) is 3, height 20
      // gives a 17 pixel button.
      int btnHeight = height - ElredorDPIUtilities.Scale(3);
      // The bitmap is rebuilt only when the height changes; otherwise the cached image is
      // returned.
      if (prevHeight != btnHeight)
      {
        int prev = dropButton.Height;
        // The button is briefly resized to paint at the wanted height and then set back, so the
        // editor layout does not change.
        dropButton.Height = btnHeight;
        dropImage = new Bitmap(dropButton.Width, btnHeight);
        gDropImage = Graphics.FromImage(dropImage);
        Rectangle listRect = new Rectangle(0, 0, dropImage.Width, dropImage.Height);
        dropButton.PaintButtonEx(gDropImage, listRect);
        dropButton.Height = prev;
        prevHeight = btnHeight;
      }
      return dropImage;
    }

    #endregion    
    private Bitmap dropImage = null;
    private Graphics gDropImage = null;

    #region IElredorDataGridEditorText Members

    [Browsable(false)]
    public virtual event EventHandler DataGridEditorValueChanged
    {
      add
      {
        // Subscribers are kept in valueChanged, which OnTextChanged raises.
        valueChanged += value;
      }
      remove
      {
        valueChanged -= value;
      }
    }
    EventHandler valueChanged;
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual object CellValue
    {
      get
      {
        return Text;
      }
      set
      {
        // A null cell value clears the text; any other value is shown through ToString.
        if (value != null)
          Text = value.ToString();
        else
          Text = "";
      }
    }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual int CursorPosition
    {
      get
      {
        return SelectionStart;
      }
      set
      {
        SelectionStart = value;
      }
    }
		#endregion
		public event PaintEventHandler CustomPaint;

    private bool customDraw = false;
    public bool CustomDraw
    {
      get { return customDraw; }
      set
      {
        customDraw = value;
        // Changing UserPaint and hiding the text box leaves drawing to CustomPaint handlers while
        // custom drawing is on.
        SetStyle(ControlStyles.UserPaint, value);
        textBox1.Visible = !value;
      }
    }

		private void ElredorDropDownList_Paint(object sender, PaintEventArgs e)
    {
      // CustomPaint is raised only while CustomDraw is on, so handlers stay silent in normal mode.
      if (customDraw && CustomPaint != null)
        CustomPaint(this, e);
    }

    #region IElredorThemeable Members

    public virtual void SetTheme()
    {
      // The themed colors are set on the editor and again on its text box, which does not inherit
      // ForeColor here.
      BackColor = ElredorThemedStyles.Common.Background;
      this.ForeColor = ElredorThemedStyles.Common.Foreground;
			textBox1.ForeColor = ElredorThemedStyles.Common.Foreground;
		}

    #endregion
  }
}
