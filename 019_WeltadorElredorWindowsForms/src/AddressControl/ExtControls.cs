/*
 * Stores the address layouts and runs an address-editing dialog whose fields are shown, placed and
 * ordered by the layout chosen for the selected country. The dialog receives a layout collection
 * and a country list through write-only properties. Setting the country list sorts it, fills the
 * combo box and preselects the current region's country, which raises the selection handler. That
 * handler finds the country's edit layout, falling back to the default edit layout, and calls
 * AdjustPositioning, which records each placeholder's row and column in a sorted grid and then
 * lays out the labels and text boxes from it. Reading CurrentAddress rebuilds an Address from the
 * visible fields, and writing it fills the controls and selects the matching country.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;
using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor;
using Weltador.Elredor.Core;
using Weltador.Elredor.ThemeManager;
using Weltador.Elredor.Windows.Forms.CommonControls.Properties;

namespace Weltador.Elredor.Windows.Forms.AddressControl
{

   /// <summary>
   /// A typed collection for storing instances of the <see cref="ElredorAddressLayout"/> class.
   /// </summary>
   internal class AddressLayoutCollection : System.Collections.CollectionBase
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="AddressLayoutCollection"/> class.
      /// </summary>
      public AddressLayoutCollection()
      {
      }

      /// <summary>
      /// Gets or sets the <see cref="ElredorAddressLayout"/> instance
      /// at the specified index.
      /// </summary>
      /// <value>Index indicating the position of the element.</value>
      public ElredorAddressLayout this[int index]
      {
         get
         {
            return (ElredorAddressLayout)List[index];
         }

         // The write is skipped when the same reference is already stored, so CollectionBase's set
         // hooks only run for a real change.
         set
         {
            if (List[index] != (object)value)
            {
               List[index] = value;
            }
         }
      }

      /// <summary>
      /// Determines whether the collection contains a specific element.
      /// </summary>
      /// <param name="dataElement">The <see cref="ElredorAddressLayout"/> instance to locate in the collection.</param>
      /// <returns>True if the collection contains the specified value; otherwise, false.</returns>
      public bool Contains(ElredorAddressLayout dataElement)
      {
         return List.Contains(dataElement);
      }

      /// <summary>
      /// Return the zero-based index of the first occurrence of a value in the
      /// collection or -1 if the value is not found.
      /// </summary>
      /// <param name="dataElement">The <see>Weltador.Elredor.Windows.Forms.DataBinding.ElredorAddressLayout</see> instance to locate in the collection.</param>
      /// <returns>The zero-based index of the first occurrence of the
      ///    Item in the entire collection, if found; otherwise, -1.</returns>
      public int IndexOf(ElredorAddressLayout dataElement)
      {
         return List.IndexOf(dataElement);
      }

      /// <summary>
      /// Return the zero-based index of a layout with specified the layout in the
      /// collection or -1 if the value is not found.
      /// </summary>
      /// <param name="countryCode">The country code for which we need the index.</param>
      /// <param name="displayMode">Whether or not it is in display mode.</param>
      /// <returns>The zero-based index of the first occurrence of the
      ///    Item in the entire collection, if found; otherwise, -1.</returns>
      public int IndexOf(string countryCode, bool displayMode)
      {
         // Looks for the first layout of the country that has a non-empty layout string for the
         // requested mode. If there is none, it returns the default layout for that mode. For
         // example, with items [US edit, GB default-edit, DE] and "FR" in edit mode, no item
         // matches, the whole list is scanned and 1 is returned.
         int index = -1;
         int defaultForEdit = -1;
         int defaultForView = -1;
         ElredorAddressLayout item;
         // The loop stops at the first match, so default flags are only collected up to that
         // point. They are used only when nothing matches, and then the full list has been
         // scanned, so the last item flagged as default wins.
         for (int i = 0; i < List.Count && index == -1; i++)
         {
            item = (ElredorAddressLayout)List[i];
            // A country item whose layout string for this mode is null or empty is passed over, as
            // if the country had no layout.
            if (item.CountryCode == countryCode)
            {
               if ((displayMode && item.DisplayLayout != null && item.DisplayLayout.Length > 0) ||
                  (!displayMode && item.EditLayout != null && item.EditLayout.Length > 0))
               {
                  index = i;
               }
            }
            if (item.DefaultDisplayLayout)
            {
               defaultForView = i;
            }
            if (item.DefaultEditLayout)
            {
               defaultForEdit = i;
            }
         }
         if (index == -1)
         {
            // Stays -1 when there is no match and no item is flagged as the default for the mode;
            // the dialog's selection handler turns that into an exception.
            index = displayMode ? defaultForView : defaultForEdit;
         }
         return index;
      }

      /// <summary>
      /// Adds an instance of type <see cref="ElredorAddressLayout"/> to the end of the collection.
      /// </summary>
      /// <param name="dataElement">The <see cref="ElredorAddressLayout"/> instance to be added to the end of the collection.</param>
      public void Add(ElredorAddressLayout dataElement)
      {
         List.Add(dataElement);
      }

      /// <summary>
      /// Adds the elements of an array to the end of the collection.
      /// </summary>
      /// <param name="dataElements">The array of <see cref="ElredorAddressLayout"/> instances to be added to the end of the collection.</param>
      public void AddRange(ElredorAddressLayout[] dataElements)
      {
         if (dataElements == null)
         {
            throw new ArgumentNullException("dataElements");
         }

         // Walks from the array's own lower to upper bound, so arrays that are not zero-based are
         // also copied. Null elements are added as they are.
         for (int i = dataElements.GetLowerBound(0); i <= dataElements.GetUpperBound(0); i++)
            List.Add(dataElements[i]);
      }

      /// <summary>
      /// Copies the elements of the collection to the specified one-dimensional array.
      /// </summary>
      /// <param name="destination">The one-dimensional Array that is the destination of the elements copied from the collection. The array must have zero-based indexing.</param>
      /// <param name="index">The zero-based index in array at which copying begins.</param>
      public void CopyTo(ElredorAddressLayout destination, int index)
      {
         destination = (ElredorAddressLayout)List[index];
      }

      /// <summary>
      /// Inserts an instance of <see cref="ElredorAddressLayout"/> into the collection at the specified index.
      /// </summary>
      /// <param name="index">The 0-based index where <paramref name="dataElement"/> is to be inserted within the collection.</param>
      /// <param name="dataElement">The <see cref="ElredorAddressLayout"/> instance to insert.</param>
      public void Insert(int index, ElredorAddressLayout dataElement)
      {
         List.Insert(index, dataElement);
      }

      /// <summary>
      /// Removes the first occurrence of a specific element from the collection.
      /// </summary>
      /// <param name="dataElement">The <see cref="ElredorAddressLayout"/> instance to remove from the collection.</param>
      public void Remove(ElredorAddressLayout dataElement)
      {
         List.Remove(dataElement);
      }
   }

   internal class EditAddressDialogExt : ElredorDialog
   {

      /// <summary>
      /// Static, so every dialog instance shares the layouts and countries last assigned through
      /// the setters.
      /// </summary>
      private static AddressLayoutCollection addressLayouts;
      private static List<ElredorCountry> countries = new List<ElredorCountry>();
      private Address currentAddress;
      private ElredorAddressLayout currentLayout;
      private ElredorAddressLayout defaultLayout;
      private ElredorGroupBox elredorGroupBoxCountry;
      private ElredorGroupBox elredorGroupBoxAddress;
      private ElredorComboBox elredorComboBoxCountry;
      private ElredorLabel elredorLabelAddressLine1;
      private ElredorTextBox elredorTextBoxAddressLine1;
      private ElredorTextBox elredorTextBoxAddressLine2;
      private ElredorLabel elredorLabelAddressLine2;
      private ElredorTextBox elredorTextBoxCity;
      private ElredorLabel elredorLabelCity;
      private ElredorTextBox elredorTextBoxCounty;
      private ElredorLabel elredorLabelCounty;
      private ElredorTextBox elredorTextBoxZipCode;
      private ElredorLabel elredorLabelZipCode;
      private ElredorTextBox elredorTextBoxState;
      private ElredorLabel elredorLabelState;

      /// <summary>
      /// Maps row number to a SortedList that maps column number to placeholder name. It is rebuilt
      /// by AdjustPositioning, and ShowHidePlaceControl reads it for offsets and tab order.
      /// </summary>
      private System.Collections.SortedList positions = new System.Collections.SortedList();
      /// <summary>
      /// Largest label top seen during a layout pass; it sizes the dialog height.
      /// </summary>
      private int lowerMostPoint;
      private System.ComponentModel.Container components = null;

   
      public EditAddressDialogExt(IElredorExplorer explorer)
         : base(explorer)
      {
         InitializeComponent();      
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      internal Address CurrentAddress
      {
         // Each read rebuilds the address from the controls. It yields null when no layout is
         // selected, and hidden fields come back as empty strings.
         get
         {
            BuildCurrentAddress();
            return currentAddress;
         }
         set
         {
            currentAddress = value;
            BuildFormValues();
         }
      }

      internal AddressLayoutCollection AddressLayouts
      {
         set
         {
            addressLayouts = value;
         }
      }

      internal List<ElredorCountry> Countries
      {
         // The selection handler that PopulateCountryList triggers looks up layouts in
         // addressLayouts, so AddressLayouts needs to be assigned before this setter runs.
         set
         {
            countries = value;
            // Sorts the list in place by display text, so the caller's list is reordered and the
            // combo box shows countries alphabetically.
            countries.Sort(delegate(ElredorCountry country1, ElredorCountry country2)
            {
               return country1.DisplayText.CompareTo(country2.DisplayText);
            });
            PopulateCountryList();
         }
      }

      internal ElredorAddressLayout DefaultLayout
      {
         get
         {
            // Picks the first layout flagged as default edit that has a non-empty edit layout. If
            // none has one, the last flagged layout is kept. The result is cached after the first
            // lookup that finds one.
            if (defaultLayout == null)
            {
               for (int i = 0; i < addressLayouts.Count; i++)
               {
                  if (addressLayouts[i].DefaultEditLayout)
                  {
                     defaultLayout = addressLayouts[i];
                     if (!ElredorString.IsEmpty(defaultLayout.EditLayout))
                     {
                        break;
                     }
                  }
               }
            }
            return defaultLayout;
         }
      }

      /// <summary>
      /// Returns the control text only when the current layout shows the placeholder, so a value
      /// left in a hidden box is not carried into the address.
      /// </summary>
      private string GetFormValue(string placeHolder, string text)
      {
         string result = string.Empty;
         if (currentLayout.GetVisibility(placeHolder))
         {
            result = text;
         }

         return result;
      }

      private void ShowHidePlaceControl(string placeHolder, ElredorLabel label, ElredorTextBox textBox)
      {
         bool visible = currentLayout.GetVisibility(placeHolder);
         label.Visible = visible;
         textBox.Visible = visible;
         if (visible)
         {
            int row = currentLayout.GetRow(placeHolder);
            int column = currentLayout.GetColumn(placeHolder);
            // Rows are 48 pixels apart, and each text box sits 16 pixels below its label. For
            // example, row 3 gives a label top of 2*48+24 = 120 and a text box top of 136.
            int top = (row - 1) * 48 + 24;
            label.Top = top;
            textBox.Top = top + 16;
            lowerMostPoint = Math.Max(lowerMostPoint, top);
            int left = 8;
            double width;
            int i;
            // The row entry exists when SetPosition recorded this placeholder's row, whether from
            // the current or the default layout.
            SortedList rowPositions = (SortedList)positions[row];
            // The left edge is 8 plus, for each occupied column to the left in the same row, its
            // width times 60 plus a 10-pixel gap. For example, if column 1 has width 2.0 and
            // column 2 is empty, a column-3 field starts at 8 + 120 + 10 = 138.
            for (i = column - 1; i > 0; i--)
            {
               if (rowPositions.ContainsKey(i))
               {
                  width = currentLayout.GetWidth((string)rowPositions[i]);
                  left += (int)Math.Round(width * 60) + 10;
               }
            }
            label.Left = left;
            textBox.Left = left;
            textBox.Width = (int)Math.Round(currentLayout.GetWidth(placeHolder) * 60);

            // The tab index counts every grid entry in rows before this one, then the occupied
            // columns up to and including this one in the same row. For example, two fields in row
            // 1 and this field at row 2, column 2 with column 1 occupied gives 2 + 2 = 4.
            int tabIndex = 0;
            for (i = 0; i < row; i++)
            {
               if (positions.ContainsKey(i))
               {
                  tabIndex += ((SortedList)positions[i]).Count;
               }
            }
            for (i = column; i >= 0; i--)
            {
               if (((SortedList)positions[row]).ContainsKey(i))
               {
                  tabIndex++;
               }
            }
            textBox.TabIndex = tabIndex;
         }
      }

      private void SetPosition(string placeHolder)
      {
         ElredorAddressLayout layout = currentLayout;
         int row = layout.GetRow(placeHolder);
         // Row 0 means the layout does not place this placeholder. The default edit layout's
         // position is then used, and the placeholder is left out of the grid only if the default
         // does not place it either.
         if (row == 0)
         {
            layout = DefaultLayout;
            row = layout.GetRow(placeHolder);
            if (row == 0)
            {
               //not set in editlayout so we do nothing
               return;
            }
         }
         int column = layout.GetColumn(placeHolder);
         if (!positions.ContainsKey(row))
         {
            positions.Add(row, new SortedList());
         }
         SortedList rowPositions = (SortedList)positions[row];
         if (!rowPositions.ContainsKey(column))
         {
            rowPositions.Add(column, placeHolder);
         }
      }

      private void AdjustPositioning()
      {
         if (currentLayout != null)
         {
            // Clears the grid and the height tracker before a pass, because positions and
            // lowerMostPoint keep state from the previous country.
            positions.Clear();
            lowerMostPoint = 0;

            // All positions must be recorded before any control is placed, since each control's
            // left offset and tab index depend on the other fields in the grid.
            SetPosition("&ADDRESS1");
            SetPosition("&ADDRESS2");
            SetPosition("&CITY");
            SetPosition("&STATE");
            SetPosition("&ZIP_CODE");
            SetPosition("&COUNTY");

            ShowHidePlaceControl("&ADDRESS1", elredorLabelAddressLine1, elredorTextBoxAddressLine1);
            ShowHidePlaceControl("&ADDRESS2", elredorLabelAddressLine2, elredorTextBoxAddressLine2);
            ShowHidePlaceControl("&CITY", elredorLabelCity, elredorTextBoxCity);
            ShowHidePlaceControl("&STATE", elredorLabelState, elredorTextBoxState);
            ShowHidePlaceControl("&ZIP_CODE", elredorLabelZipCode, elredorTextBoxZipCode);
            ShowHidePlaceControl("&COUNTY", elredorLabelCounty, elredorTextBoxCounty);

            // When a second address line is shown, the first line is labelled as line one;
            // otherwise it is labelled as a street address.
            if (currentLayout.GetVisibility("&ADDRESS2"))
            {
               elredorLabelAddressLine1.Text = Resources.AddressCtrlAddressOneLabel;
            }
            else
            {
               elredorLabelAddressLine1.Text = Resources.AddressCtrlStreetAddressLabel;
            }

            // The dialog grows or shrinks to fit the lowest label, plus the group box offset and
            // 100 pixels for the text box and buttons.
            Height = lowerMostPoint + elredorGroupBoxAddress.Top + 100;
         }
         // OK is only enabled while a layout is selected, which is also the condition under which
         // CurrentAddress returns a non-null value.
         ButtonEnabled(ElredorDialogButton.ButtonOK, (currentLayout != null));
      }

      private void BuildCurrentAddress()
      {
         if (currentLayout == null)
         {
            currentAddress = null;
            return;
         }
         currentAddress = new Address();
         currentAddress.AddressLine1 = GetFormValue("&ADDRESS1", elredorTextBoxAddressLine1.Text);
         currentAddress.AddressLine2 = GetFormValue("&ADDRESS2", elredorTextBoxAddressLine2.Text);
         currentAddress.City = GetFormValue("&CITY", elredorTextBoxCity.Text);
         currentAddress.State = GetFormValue("&STATE", elredorTextBoxState.Text);
         currentAddress.ZipCode = GetFormValue("&ZIP_CODE", elredorTextBoxZipCode.Text);
         currentAddress.County = GetFormValue("&COUNTY", elredorTextBoxCounty.Text);

         // This cast is reached only when a layout is set, and the selection handler clears the
         // layout when the selected index is -1, so a country is selected at this point.
         currentAddress.Country = (ElredorCountry)elredorComboBoxCountry.Items[elredorComboBoxCountry.SelectedIndex];
      }

      private void BuildFormValues()
      {
         if (currentAddress != null)
         {
            elredorTextBoxAddressLine1.Text = currentAddress.AddressLine1;
            elredorTextBoxAddressLine2.Text = currentAddress.AddressLine2;
            elredorTextBoxCity.Text = currentAddress.City;
            elredorTextBoxCounty.Text = currentAddress.County;
            elredorTextBoxZipCode.Text = currentAddress.ZipCode;
            elredorTextBoxState.Text = currentAddress.State;
            // A country not in the list gives index -1. That makes the handler clear the layout,
            // which disables OK and makes CurrentAddress read back as null.
            elredorComboBoxCountry.SelectedIndex = countries.IndexOf(currentAddress.Country);
         }

         // A null address leaves the controls unchanged and only refreshes the OK button state.
         ButtonEnabled(ElredorDialogButton.ButtonOK, (currentLayout != null));
      }

      private void PopulateCountryList()
      {
         // Falls back to the first country when none matches the current region's two-letter code.
         // If several match, the last one wins.
         int selectedIndex = 0;
         for (int i = 0; i < countries.Count; i++)
         {
            elredorComboBoxCountry.Items.Add(countries[i]);
            if (countries[i].CountryCode == RegionInfo.CurrentRegion.TwoLetterISORegionName)
            {
               selectedIndex = i;
            }
         }
         if (countries.Count > 0)
         {
            // Setting the index raises SelectedIndexChanged, which chooses a layout and positions
            // the fields.
            elredorComboBoxCountry.SelectedIndex = selectedIndex;
         }
      }

      #region Windows Form Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditAddressDialogExt));
         this.elredorGroupBoxCountry = new ElredorGroupBox();
         this.elredorComboBoxCountry = new ElredorComboBox();
         this.elredorGroupBoxAddress = new ElredorGroupBox();
         this.elredorTextBoxState = new ElredorTextBox();
         this.elredorLabelState = new ElredorLabel();
         this.elredorTextBoxZipCode = new ElredorTextBox();
         this.elredorLabelZipCode = new ElredorLabel();
         this.elredorTextBoxCounty = new ElredorTextBox();
         this.elredorLabelCounty = new ElredorLabel();
         this.elredorTextBoxCity = new ElredorTextBox();
         this.elredorLabelCity = new ElredorLabel();
         this.elredorTextBoxAddressLine2 = new ElredorTextBox();
         this.elredorLabelAddressLine2 = new ElredorLabel();
         this.elredorTextBoxAddressLine1 = new ElredorTextBox();
         this.elredorLabelAddressLine1 = new ElredorLabel();
         this.panelBase.SuspendLayout();
         this.elredorGroupBoxCountry.SuspendLayout();
         this.elredorGroupBoxAddress.SuspendLayout();
         this.SuspendLayout();
         // 
         // panelBase
         // 
         this.panelBase.Controls.Add(this.elredorGroupBoxAddress);
         this.panelBase.Controls.Add(this.elredorGroupBoxCountry);
         resources.ApplyResources(this.panelBase, "panelBase");
         resources.ApplyResources(this.dialogButtonsPanel, "dialogButtonsPanel");
         // 
         // elredorGroupBoxCountry
         // 
         this.elredorGroupBoxCountry.Controls.Add(this.elredorComboBoxCountry);
         resources.ApplyResources(this.elredorGroupBoxCountry, "elredorGroupBoxCountry");
         this.elredorGroupBoxCountry.Name = "elredorGroupBoxCountry";
         this.elredorGroupBoxCountry.TabStop = false;
         // 
         // elredorComboBoxCountry
         // 
         this.elredorComboBoxCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         resources.ApplyResources(this.elredorComboBoxCountry, "elredorComboBoxCountry");
         this.elredorComboBoxCountry.Name = "elredorComboBoxCountry";
         this.elredorComboBoxCountry.SelectedIndexChanged += new System.EventHandler(this.elredorComboBoxCountry_SelectedIndexChanged);
         // 
         // elredorGroupBoxAddress
         // 
         resources.ApplyResources(this.elredorGroupBoxAddress, "elredorGroupBoxAddress");
         this.elredorGroupBoxAddress.Controls.Add(this.elredorTextBoxState);
         this.elredorGroupBoxAddress.Controls.Add(this.elredorLabelState);
         this.elredorGroupBoxAddress.Controls.Add(this.elredorTextBoxZipCode);
         this.elredorGroupBoxAddress.Controls.Add(this.elredorLabelZipCode);
         this.elredorGroupBoxAddress.Controls.Add(this.elredorTextBoxCounty);
         this.elredorGroupBoxAddress.Controls.Add(this.elredorLabelCounty);
         this.elredorGroupBoxAddress.Controls.Add(this.elredorTextBoxCity);
         this.elredorGroupBoxAddress.Controls.Add(this.elredorLabelCity);
         this.elredorGroupBoxAddress.Controls.Add(this.elredorTextBoxAddressLine2);
         this.elredorGroupBoxAddress.Controls.Add(this.elredorLabelAddressLine2);
         this.elredorGroupBoxAddress.Controls.Add(this.elredorTextBoxAddressLine1);
         this.elredorGroupBoxAddress.Controls.Add(this.elredorLabelAddressLine1);
         this.elredorGroupBoxAddress.Name = "elredorGroupBoxAddress";
         this.elredorGroupBoxAddress.TabStop = false;
         // 
         // elredorTextBoxState
         // 
         resources.ApplyResources(this.elredorTextBoxState, "elredorTextBoxState");
         this.elredorTextBoxState.Name = "elredorTextBoxState";
         // 
         // elredorLabelState
         // 
         this.elredorLabelState.AutoHandleUpdatable = true;
         resources.ApplyResources(this.elredorLabelState, "elredorLabelState");
         this.elredorLabelState.Name = "elredorLabelState";
         this.elredorLabelState.OwnerControl = this.elredorTextBoxState;
         this.elredorLabelState.Updatable = false;
         // 
         // elredorTextBoxZipCode
         // 
         resources.ApplyResources(this.elredorTextBoxZipCode, "elredorTextBoxZipCode");
         this.elredorTextBoxZipCode.Name = "elredorTextBoxZipCode";
         // 
         // elredorLabelZipCode
         // 
         this.elredorLabelZipCode.AutoHandleUpdatable = true;
         resources.ApplyResources(this.elredorLabelZipCode, "elredorLabelZipCode");
         this.elredorLabelZipCode.Name = "elredorLabelZipCode";
         this.elredorLabelZipCode.OwnerControl = this.elredorTextBoxZipCode;
         this.elredorLabelZipCode.Updatable = false;
         // 
         // elredorTextBoxCounty
         // 
         resources.ApplyResources(this.elredorTextBoxCounty, "elredorTextBoxCounty");
         this.elredorTextBoxCounty.Name = "elredorTextBoxCounty";
         // 
         // elredorLabelCounty
         // 
         this.elredorLabelCounty.AutoHandleUpdatable = true;
         resources.ApplyResources(this.elredorLabelCounty, "elredorLabelCounty");
         this.elredorLabelCounty.Name = "elredorLabelCounty";
         this.elredorLabelCounty.OwnerControl = this.elredorTextBoxCounty;
         this.elredorLabelCounty.Updatable = false;
         // 
         // elredorTextBoxCity
         // 
         resources.ApplyResources(this.elredorTextBoxCity, "elredorTextBoxCity");
         this.elredorTextBoxCity.Name = "elredorTextBoxCity";
         // 
         // elredorLabelCity
         // 
         this.elredorLabelCity.AutoHandleUpdatable = true;
         resources.ApplyResources(this.elredorLabelCity, "elredorLabelCity");
         this.elredorLabelCity.Name = "elredorLabelCity";
         this.elredorLabelCity.OwnerControl = this.elredorTextBoxCity;
         this.elredorLabelCity.Updatable = false;
         // 
         // elredorTextBoxAddressLine2
         // 
         resources.ApplyResources(this.elredorTextBoxAddressLine2, "elredorTextBoxAddressLine2");
         this.elredorTextBoxAddressLine2.Name = "elredorTextBoxAddressLine2";
        
         // 
         // elredorLabelAddressLine2
         // 
         this.elredorLabelAddressLine2.AutoHandleUpdatable = true;
         resources.ApplyResources(this.elredorLabelAddressLine2, "elredorLabelAddressLine2");
         this.elredorLabelAddressLine2.Name = "elredorLabelAddressLine2";
         this.elredorLabelAddressLine2.OwnerControl = this.elredorTextBoxAddressLine2;
         this.elredorLabelAddressLine2.Updatable = false;
         // 
         // elredorTextBoxAddressLine1
         // 
         resources.ApplyResources(this.elredorTextBoxAddressLine1, "elredorTextBoxAddressLine1");
         this.elredorTextBoxAddressLine1.Name = "elredorTextBoxAddressLine1";
         // 
         // elredorLabelAddressLine1
         // 
         this.elredorLabelAddressLine1.AutoHandleUpdatable = true;
         resources.ApplyResources(this.elredorLabelAddressLine1, "elredorLabelAddressLine1");
         this.elredorLabelAddressLine1.Name = "elredorLabelAddressLine1";
         this.elredorLabelAddressLine1.OwnerControl = this.elredorTextBoxAddressLine1;
         this.elredorLabelAddressLine1.Updatable = false;
         // 
         // EditAddressDialogExt
         // 
         resources.ApplyResources(this, "$this");
         this.ButtonStyle = Weltador.Elredor.Windows.Forms.ElredorButtonStyle.OKCancel;
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.HorizontalAlignment = false;
         this.Name = "EditAddressDialogExt";
         this.panelBase.ResumeLayout(false);
         this.elredorGroupBoxCountry.ResumeLayout(false);
         this.elredorGroupBoxAddress.ResumeLayout(false);
         this.elredorGroupBoxAddress.PerformLayout();
         this.ResumeLayout(false);

      }
      #endregion

      #region event handler
      private void elredorComboBoxCountry_SelectedIndexChanged(object sender, EventArgs e)
      {
         if (elredorComboBoxCountry.SelectedIndex == -1)
         {
            currentLayout = null;
         }
         else
         {
            ElredorCountry country = (ElredorCountry)elredorComboBoxCountry.SelectedItem;
            // Always asks for the edit layout, because this dialog edits addresses; the display
            // layouts in the collection are not used here.
            int pos = addressLayouts.IndexOf(country.CountryCode, false);
            if (pos == -1)
            {
               // No layout for the country and no default edit layout means the dialog cannot
               // arrange its fields, so the change is reported as an application error.
               throw new ElredorApplicationException(Resources.AddressCtrlNoDefaultLayoutMsg);
            }
            else
            {
               currentLayout = addressLayouts[pos];
            }
         }
         // Runs for a cleared selection too, so the OK button is disabled when no country is
         // chosen.
         AdjustPositioning();
      }
      #endregion
   }
}
