using System;
using System.Drawing;
using System.Windows.Forms;
using Weltador.Elredor.Explorer.Interfaces;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    /// <summary>
    /// Drop-down window of the grid's list editors: shows a custom list control (list box, list
    /// view, tree view or grid), sized to the owner's width unless dropDownWidth is set, and to
    /// the list's height up to maximumHeight when autoHeight is on.
    /// </summary>
    public class ResizableDropDown : FloatingWindowBase
    {
        internal int dropDownWidth = -1;
        internal int maximumHeight = 112;
        internal bool autoHeight = true;
        internal ElredorDataGrid dataGrid;
        private readonly Control owner;
        private readonly IElredorExplorer explorer;
        private bool showHeader = true;
        private bool showResizer = true;
        private bool useThemes = true;

        public ResizableDropDown(IElredorExplorer explorer)
            : this(null, explorer)
        {
        }

        public ResizableDropDown(Control owner, IElredorExplorer explorer)
        {
            this.owner = owner;
            this.explorer = explorer;
            ShowResizer = true;
        }

        /// <summary>
        /// Shows the header of list controls that have one (list view columns).
        /// </summary>
        public bool ShowHeader
        {
            get { return showHeader; }
            set
            {
                showHeader = value;
                ListView listView = FloatingControl as ListView;
                if (listView != null)
                    listView.HeaderStyle = value ? ColumnHeaderStyle.Nonclickable : ColumnHeaderStyle.None;
            }
        }

        /// <summary>
        /// Lets the user resize the drop-down.
        /// </summary>
        public bool ShowResizer
        {
            get { return showResizer; }
            set
            {
                showResizer = value;
                FormBorderStyle = value ? FormBorderStyle.SizableToolWindow : FormBorderStyle.FixedToolWindow;
            }
        }

        public bool UseThemes
        {
            get { return useThemes; }
            set { useThemes = value; }
        }

        /// <summary>
        /// Puts the given list control in the drop-down.
        /// </summary>
        public void SetCustomList(Control list)
        {
            FloatingControl = list;
            ShowHeader = showHeader;
            ResetHeight(true);
        }

        /// <summary>
        /// With autoHeight on, fits the height to the list's items, up to maximumHeight.
        /// </summary>
        public void ResetHeight(bool force)
        {
            if (!autoHeight && !force)
                return;
            Control list = FloatingControl;
            if (list == null)
                return;
            int height = maximumHeight;
            if (autoHeight)
            {
                ListBox listBox = list as ListBox;
                if (listBox != null)
                    height = Math.Min(maximumHeight, Math.Max(1, listBox.Items.Count) * listBox.ItemHeight + 4);
            }
            ClientSize = new Size(ClientSize.Width, height);
        }

        protected override void OnLoad(EventArgs e)
        {
            if (dropDownWidth > 0)
                Width = dropDownWidth;
            else if (owner != null)
                Width = owner.Width + 2;
            base.OnLoad(e);
        }
    }
}
