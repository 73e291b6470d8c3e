using System;
using System.Windows.Forms;
using Weltador.Elredor.Explorer.Interfaces;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    /// <summary>
    /// Drop-down list of a column's filter entries (All, Custom, Blanks, values); the grid fills
    /// the list view and handles its clicks and keys.
    /// </summary>
    internal class FilterDropDown : ResizableDropDown
    {
        public FilterDropDown(IElredorExplorer explorer)
            : base(explorer)
        {
            autoHeight = false;
            dropDownWidth = 180;
            ShowHeader = false;
        }

        /// <summary>
        /// The list view shown, or null before SetListView.
        /// </summary>
        internal ListView GetListView()
        {
            return FloatingControl as ListView;
        }

        /// <summary>
        /// Puts a new, empty list view in the drop-down and returns it.
        /// </summary>
        internal ListView SetListView()
        {
            ListView listView = new ListView();
            listView.View = View.Details;
            listView.HeaderStyle = ColumnHeaderStyle.None;
            listView.FullRowSelect = true;
            listView.MultiSelect = false;
            listView.HideSelection = false;
            listView.BorderStyle = BorderStyle.None;
            listView.Columns.Add("", -2);
            listView.Resize += new EventHandler(listView_Resize);
            SetCustomList(listView);
            return listView;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
                ClientSize = new System.Drawing.Size(ClientSize.Width, maximumHeight);
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            Hide();
        }

        private void listView_Resize(object sender, EventArgs e)
        {
            ListView listView = (ListView)sender;
            if (listView.Columns.Count > 0)
                listView.Columns[0].Width = listView.ClientSize.Width;
        }
    }
}
