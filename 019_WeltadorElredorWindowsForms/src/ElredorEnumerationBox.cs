/*
 * Shows the values of a data column's enumeration type in a drop-down list and binds its
 * SelectedValue. A binding to SelectedValue can be reported through the standard DataBindings
 * collection or through the IElredorControlBindingChanges callbacks. Either way,
 * InitializeEnumeration replaces the data source with a table of the column's enumeration items,
 * and removing the binding clears the source. In the callbacks and RefreshB, the refreshBinding
 * flag is set while the source is swapped, so SelectedValueChanged is not raised for those
 * changes. DataSource, DisplayMember, ValueMember and DropDownStyle are exposed read-only, and the
 * style follows ShowDropDownArrow and ReadOnly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Security.Permissions;
using System.Windows.Forms;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Windows.Forms.Interfaces;

namespace Weltador.Elredor.Windows.Forms
{
   public class ElredorEnumerationBox : ElredorComboBox, IElredorControlBindingChanges
   {
      private bool refreshBinding;
      private IList<string> enumItems;
      private ElredorBinding primaryBinding;
      private bool showDropDownArrow = true;

      public ElredorEnumerationBox()
      {
         // The list-only style lets the user pick only entries from the enumeration table.
         base.DropDownStyle = ComboBoxStyle.DropDownList;
         this.DataBindings.CollectionChanged += new CollectionChangeEventHandler(DataBindings_CollectionChanged);
      }

      #region Public Properties

      [Description("Specifies whether the drop down arrow should be displayed.")]
      [Category("Behavior")]
      [DefaultValue(true)]
      public bool ShowDropDownArrow
      {
         get { return showDropDownArrow; }
         set
         {
            if (showDropDownArrow != value)
            {
               showDropDownArrow = value;
               // The list style is used only when the arrow is wanted and the box is editable.
               // Otherwise the style is Simple, which has no arrow.
               base.DropDownStyle = showDropDownArrow && !ReadOnly ? ComboBoxStyle.DropDownList : ComboBoxStyle.Simple;
            }
         }
      }

      [ReadOnly(true)]
      [Browsable(false)]
      public new object DataSource
      {
         // Getter only, so callers cannot assign a source through this type. The setters in this
         // class go through base.
         get { return base.DataSource; }
      }

      [ReadOnly(true)]
      [Browsable(false)]
      public new string DisplayMember
      {
         get { return base.DisplayMember; }
      }

      [ReadOnly(true)]
      [Browsable(false)]
      public new string ValueMember
      {
         get { return base.ValueMember; }
      }

      [ReadOnly(true)]
      [Browsable(false)]
      public new ComboBoxStyle DropDownStyle
      {
         // Always reports DropDownList, even while the base style is Simple.
         get { return ComboBoxStyle.DropDownList; }
      }

      [ReadOnly(true)]
      [Browsable(false)]
      [DefaultValue(null)]
      public string SelectedEnumValue
      {
         get
         {
            //-1 index : unselected , index 0 : <Blank>, other index : enumValue 
            if (enumItems != null && SelectedIndex > 0 && enumItems.Count >= SelectedIndex)
            {
               // Example: SelectedIndex 2 is the second enumeration entry, enumItems[1]. The Count
               // test keeps SelectedIndex - 1 within enumItems.
               return enumItems[SelectedIndex - 1];
            }
            // Null when nothing is selected, when the blank row is selected, or before any
            // enumeration has been loaded.
            return null;
         }
      }

      #endregion

      #region Property/Method found in IElredorControlBindingChanges

      void IElredorControlBindingChanges.BindingAdded(object binding)
      {
         BindingAdded(binding);
      }

      protected void BindingAdded(object binding)
      {
         ElredorBinding bind = binding as ElredorBinding;
         // Only the first binding is kept, and RefreshB rebuilds from its column.
         if (primaryBinding == null)
         {
            primaryBinding = bind;
         }
         // Blocks SelectedValueChanged while the data source is replaced.
         refreshBinding = true;
         // Bindings to other properties, and bindings that are not ElredorBinding, leave the items
         // unchanged.
         if (bind != null && bind.PropertyName.Equals("SelectedValue"))
         {
            InitializeEnumeration(bind.Column);
         }
         refreshBinding = false;
      }

      void IElredorControlBindingChanges.BindingRefreshed(object binding)
      {
         BindingRefreshed(binding);
      }

      protected void BindingRefreshed(object binding)
      {
         ElredorBinding bind = binding as ElredorBinding;
         refreshBinding = true;
         if (bind != null && bind.PropertyName.Equals("SelectedValue"))
         {
            InitializeEnumeration(bind.Column);
         }
         refreshBinding = false;
      }

      internal void RefreshB()
      {
         refreshBinding = true;
         int tmp = SelectedIndex;
         // Needs a primary binding, since otherwise primaryBinding.Column throws. enumItems and
         // the member names keep their values.
         base.DataSource = new ElredorStandaloneBindingList(new ElredorEnumerationItemTable(primaryBinding.Column.EnumerationType));
         // The old index is put back on the new rows, so the same position is selected, which is
         // not necessarily the same value.
         SelectedIndex = tmp;
         refreshBinding = false;
      }

      void IElredorControlBindingChanges.BindingRemoved(object binding)
      {
         BindingRemoved(binding);
      }

      protected void BindingRemoved(object binding)
      {
         refreshBinding = true;
         // Every removal clears the items, whatever property the removed binding was for.
         base.DataSource = null;
         base.DisplayMember = null;
         base.ValueMember = null;
         refreshBinding = false;
      }

      #endregion

      #region Private methods

      private void DataBindings_CollectionChanged(object sender, CollectionChangeEventArgs e)
      {
         Binding valueBinding = e.Element as Binding;
         if (valueBinding != null && valueBinding.PropertyName.Equals("SelectedValue"))
         {
            if (e.Action == CollectionChangeAction.Add || e.Action == CollectionChangeAction.Refresh)
            {
                // Only sources of type ElredorBindingListBase are handled. The column is looked up
                // by the bound field name.
                if (valueBinding.DataSource is ElredorBindingListBase)
                {
                    ElredorBindingListBase list = valueBinding.DataSource as ElredorBindingListBase;
                    ElredorDataColumn column = list.AllColumns[valueBinding.BindingMemberInfo.BindingField];
                    InitializeEnumeration(column);
                }
            }
            else
            {
               // Any other action, such as a removal, clears the items. refreshBinding is not set
               // here, so SelectedValueChanged can be raised.
               base.DataSource = null;
               base.DisplayMember = null;
               base.ValueMember = null;
            }
         }
      }

      private void InitializeEnumeration(ElredorDataColumn dataColumn)
      {
         if (dataColumn == null)
         {
            return;
         }

         // The display and value members are both DESCRIPTION, so SelectedValue is the description
         // text, while SelectedEnumValue gives the name.
         base.DataSource = new ElredorStandaloneBindingList(new ElredorEnumerationItemTable(dataColumn.EnumerationType));
         base.DisplayMember = "DESCRIPTION";
         base.ValueMember = "DESCRIPTION";

         // Names are collected in the order of GetDisplayValues. SelectedEnumValue pairs them by
         // position with the rows after the first.
         enumItems = new List<string>();
         foreach (string enumDisplayValue in ElredorTypedEnumeration.GetDisplayValues(dataColumn.EnumerationType))
         {
            enumItems.Add(ElredorTypedEnumeration.DisplayValueToName(dataColumn.EnumerationType, enumDisplayValue));
         }
      }

      #endregion

      #region ComboBox member overrides

      [DefaultValue(false)]
      [Category("Behavior")]
      [Description("Indicates whether text in the enumeration box is read-only.")]
      [RefreshPropertiesAttribute(RefreshProperties.All)]
      public override bool ReadOnly
      {
         get
         {
            return base.ReadOnly;
         }
         set
         {
            if (base.ReadOnly != value)
            {
               base.ReadOnly = value;
               // Same rule as ShowDropDownArrow, so both settings must allow it for the list style
               // to be used.
               base.DropDownStyle = showDropDownArrow && !ReadOnly ? ComboBoxStyle.DropDownList : ComboBoxStyle.Simple;
            }
         }
      }      

      protected override void OnSelectedValueChanged(EventArgs e)
      {
         if (!refreshBinding)
         {
            base.OnSelectedValueChanged(e);
         }
      }

      protected override void OnBindingContextChanged(EventArgs e)
      {
         // The previous value is restored rather than set to false, so if the flag was already
         // true when this ran, it stays true afterwards.
         bool oldValue = refreshBinding;
         refreshBinding = true;
         base.OnBindingContextChanged(e);
         refreshBinding = oldValue;
      }

      #endregion
   }
}
