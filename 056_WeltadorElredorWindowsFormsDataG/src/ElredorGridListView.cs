/*
 * Supplies a ListView used as the list of a grid drop-down, with designer editing for its columns
 * and items. Two private collection editors flag the owning drop-down list through
 * SetComponentDirty after design-time edits. The column editor also creates new headers as named
 * designer components through SerializeColumn. Setting DataSource rebuilds columns and rows from
 * the item properties of a currency manager. On resize, a single tagged column is stretched to the
 * control width. The drop-down list reference, set through the explicit IElredorDropDownList
 * property, must be present for both editors and SerializeColumn.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    /// <summary>
    /// ListView control for an drop down list.
    /// </summary>
    [ToolboxItem(false)]
    public class ElredorGridListView : ListView, IElredorDropDownList
    {
        /// <summary>
        /// Columns collection of <see cref="ElredorGridListView"/>.
        /// </summary>
        private class HeaderCollectionEditor : System.ComponentModel.Design.CollectionEditor
        {
            /// <summary>
            /// The list view being edited, captured in EditValue before the base editor calls
            /// CreateInstance or SetItems.
            /// </summary>
            private ElredorGridListView lv;

            ///<exclude/>
            public HeaderCollectionEditor(Type type)
                : base(type)
            {
            }

            ///<exclude/>
            public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value)
            {
                if (context != null)
					lv = (ElredorGridListView)context.Instance;
				return base.EditValue(context, provider, value);
            }

            ///<exclude/>
            protected override object CreateInstance(Type itemType)
            {
				// New columns come from SerializeColumn, so each is a named designer component
				// rather than a plain header.
				return lv.SerializeColumn();
			}

            ///<exclude/>
            protected override object SetItems(object editValue, object[] value)
            {
                if (editValue != null)
                {

                    // The existing headers are replaced wholesale: cleared, then the edited
                    // objects are copied into a ColumnHeader array and added as one range.
                    GetItems(editValue);
					ColumnHeaderCollection columnHeaders = editValue as ColumnHeaderCollection;
					if (editValue != null)
					{
						columnHeaders.Clear();
						ColumnHeader[] columnHeaderArr = new ColumnHeader[value.Length];
						Array.Copy(value, 0, columnHeaderArr, 0, value.Length);
						columnHeaders.AddRange(columnHeaderArr);
					}
					lv.dList.SetComponentDirty();
                }
                return editValue;
            }

            ///<exclude/>
            protected override string HelpTopic
            {
                get { return "net.ComponentModel.ColumnHeaderCollectionEditor"; }
            }
        }

        /// <summary>
        /// Items collection of <see cref="ElredorGridListView"/>.
        /// </summary>
        private class ItemCollectionEditor : System.ComponentModel.Design.CollectionEditor
        {
            /// <summary>
            /// The list view being edited, captured in EditValue for use in SetItems.
            /// </summary>
            private ElredorGridListView lv;

            ///<exclude/>
            public ItemCollectionEditor(Type type)
                : base(type)
            {
            }

            ///<exclude/>
            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                if (context != null)
                    lv = (ElredorGridListView)context.Instance;
                return base.EditValue(context, provider, value);
            }

            ///<exclude/>
            protected override object SetItems(object editValue, object[] value)
            {
                // The drop-down list is flagged before the base editor stores the new items.
                lv.dList.SetComponentDirty();
                return base.SetItems(editValue, value);
            }
        }

        /// <summary>
        /// Assigned through IElredorDropDownList.DropDownControl; SerializeColumn and both editors
        /// reach the grid through it.
        /// </summary>
        private ElredorDropDownList dList;
        private object dataSource;
        private string listName;

        ///<exclude/>
        internal ColumnHeader SerializeColumn()
        {
            // The base name is built once from the site name, or Name outside a site, plus
            // "_Column". While the name service rejects it, IncreaseNameSuffix gives a new
            // candidate and the method calls itself again. The first accepted name is used to
            // create the header as a component.
            if (listName == null)
                listName = (this.Site != null ? this.Site.Name : this.Name) + "_Column";
			INameCreationService hlpNameCreationService = dList.dataGrid.GridIDesignerHost.GetService(typeof(INameCreationService)) as INameCreationService;
			if (hlpNameCreationService.IsValidName(listName))
				return (ColumnHeader)dList.dataGrid.CreateComponent(typeof(ColumnHeader), listName);
			listName = dList.dataGrid.IncreaseNameSuffix(listName);
			return SerializeColumn();
        }

        ///<exclude/>
        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            // A single column tagged "ElredorDataGridDropDownListView" is stretched to the control
            // width less 20 pixels, to leave room for the scroll bar. For example, a width of 200
            // gives a column of 180.
            if (Columns.Count == 1)
                if (Columns[0].Tag != null && Columns[0].Tag.ToString().Equals("ElredorDataGridDropDownListView"))
                    Columns[0].Width = Width - 20;
        } 
        
        ///<exclude/>
        protected override void OnRightToLeftChanged(EventArgs e)
        {
            base.OnRightToLeftChanged(e);
            // Mirrors the layout so columns and items follow the text direction.
            RightToLeftLayout = (this.RightToLeft == RightToLeft.Yes);
        }

        /// <summary>
		/// Defines a <see cref="ColumnHeaderCollection"/>.
		/// </summary>
		[
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        Localizable(true),
        Editor(typeof(HeaderCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))
        ]
		public new ColumnHeaderCollection Columns
        {
            get { return base.Columns; }
        }

        /// <summary>
		/// Defines a <see cref="ListViewItemCollection"/>.
		/// </summary>
		[
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        Localizable(true),
        Editor(typeof(ItemCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))
        ]
        public new ListViewItemCollection Items
        {
            get { return base.Items; }
        }

        ///<exclude/>
        [
        DefaultValue(null),
        TypeConverter("System.Windows.Forms.Design.DataSourceConverter, System.Design"),
        ]
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                // The lists are rebuilt only when a different, non-null source is assigned;
                // assigning null keeps the current columns and items.
                bool valueIsChanged = dataSource != value;
                dataSource = value;
                if (valueIsChanged && value != null)
                {
                    Items.Clear();
                    // The currency manager for the source supplies the item properties, and each
                    // becomes a left-aligned, 120-pixel column labelled with its display name.
                    CurrencyManager cm = (CurrencyManager)this.BindingContext[value, ""];
                    PropertyDescriptorCollection pdc = cm.GetItemProperties();
                    Columns.Clear();
                    for (int i = 0; i < pdc.Count; i++)
                        Columns.Add(pdc[i].DisplayName, 120, HorizontalAlignment.Left);
                    // Items with no properties get a single "Items" column and one row per item,
                    // showing its ToString.
                    if (cm.List.Count > 0 && pdc.Count == 0)
                        Columns.Add("Items", 120, HorizontalAlignment.Left);
                    for (int j = 0; j < cm.List.Count; j++)
                    {
                        if (pdc.Count > 0)
                        {
                            // Each row holds the item's property values through Convert.ToString
                            // in column order; items with Id and Name give rows such as {"1",
                            // "Alpha"}.
                            string[] values = new string[pdc.Count];
                            for (int i = 0; i < pdc.Count; i++)
                                values[i] = Convert.ToString(pdc[i].GetValue(cm.List[j]));
                            Items.Add(new ListViewItem(values));
                        }
                        else
                            Items.Add(cm.List[j].ToString());
                    }
                }
            }
        }

        ///<exclude/>
        ElredorDropDownList IElredorDropDownList.DropDownControl
        {
            get { return dList; }
            set { dList = value; }
        }
    }
}
