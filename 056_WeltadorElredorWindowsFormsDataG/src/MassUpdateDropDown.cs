/*
 * Small image button that opens a two-item menu for choosing how a cell range is extended, either
 * copy cells or fill series, and reports the choice through OptionClick. It paints one of two
 * bitmaps depending on whether the pointer is over it, and its size is fixed to the normal bitmap.
 * isCopyCells holds the last choice, and ResetCheckState mirrors it onto the menu check marks each
 * time the menu opens or an option runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    internal class MassUpdateDropDown : UserControl
    {
        /// <summary>
        /// Invoked without a null check, so a handler must be attached before either menu option is
        /// used.
        /// </summary>
        public event UpdateOptionClickHandler OptionClick;
        Bitmap normal;
        Bitmap select;

        private ElredorCommandManager commandManager;
        private ElredorContextMenuStrip dropDownMenu;
        private ElredorToolStripMenuItem menuItemCopyCells;
        private ElredorToolStripMenuItem menuItemFillSeries;
        private ElredorCommand commandCopyCells;
        private System.ComponentModel.IContainer components;
        private ElredorCommand commandFillSeries;
        /// <summary>
        /// The last chosen mode; it starts as copy, so that item is checked the first time the menu
        /// opens.
        /// </summary>
        private bool isCopyCells = true;

        /// <summary>
        /// True while the pointer is over the control; OnPaint uses it to pick the bitmap.
        /// </summary>
        bool mouseIn = false;
        public MassUpdateDropDown()
        {
            InitializeComponent();
            normal = Weltador.Elredor.Windows.Forms.DataGrid.Properties.Resources.MassUpdate;
            select = Weltador.Elredor.Windows.Forms.DataGrid.Properties.Resources.MassUpdateSelect;
            // SetBoundsCore keeps the size at the bitmap's size from here on.
            this.Size = normal.Size;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MassUpdateDropDown));
            this.dropDownMenu = new Weltador.Elredor.Windows.Forms.ElredorContextMenuStrip(this.components);
            this.menuItemCopyCells = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.commandCopyCells = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
            this.menuItemFillSeries = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
            this.commandFillSeries = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
            this.commandManager = new Weltador.Elredor.Windows.Forms.ElredorCommandManager(this.components);
            this.dropDownMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // dropDownMenu
            // 
            this.dropDownMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemCopyCells,
            this.menuItemFillSeries});
            this.dropDownMenu.Name = "dropDownMenu";
            resources.ApplyResources(this.dropDownMenu, "dropDownMenu");
            // 
            // menuItemCopyCells
            // 
            this.menuItemCopyCells.Command = this.commandCopyCells;
            this.menuItemCopyCells.Image = null;
            this.menuItemCopyCells.Name = "menuItemCopyCells";
            resources.ApplyResources(this.menuItemCopyCells, "menuItemCopyCells");
            // 
            // commandCopyCells
            // 
            resources.ApplyResources(this.commandCopyCells, "commandCopyCells");
            this.commandCopyCells.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandCopyCells_Execute);
            // 
            // menuItemFillSeries
            // 
            this.menuItemFillSeries.Command = this.commandFillSeries;
            this.menuItemFillSeries.Image = null;
            this.menuItemFillSeries.Name = "menuItemFillSeries";
            resources.ApplyResources(this.menuItemFillSeries, "menuItemFillSeries");
            // 
            // commandFillSeries
            // 
            resources.ApplyResources(this.commandFillSeries, "commandFillSeries");
            this.commandFillSeries.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandFillSeries_Execute);
            // 
            // commandManager
            // 
            this.commandManager.Commands.Add(this.commandCopyCells);
            this.commandManager.Commands.Add(this.commandFillSeries);
            this.commandManager.ContextMenus.Add(this.dropDownMenu);
            this.commandManager.ImageList = null;
            this.commandManager.Parent = this;
            // 
            // MassUpdateDropDown
            // 
            this.Name = "MassUpdateDropDown";
            resources.ApplyResources(this, "$this");
            this.Click += new System.EventHandler(this.MassUpdateDropDown_Click);
            this.dropDownMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawImage(mouseIn ? select : normal, 0, 0);

        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            mouseIn = true;
            // Refresh repaints at once, so the bitmap swaps as soon as the pointer enters.
            Refresh();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            mouseIn = false;
            Refresh();
        }

        /// <summary>
        /// Once the bitmap is loaded, any requested width and height are replaced by its size.
        /// During InitializeComponent, before the bitmap is loaded, requested sizes pass through
        /// unchanged.
        /// </summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (normal != null)
            {
                base.SetBoundsCore(x, y, normal.Width, normal.Height, specified);
            }
            else
            {
                base.SetBoundsCore(x, y, width, height, specified);
            }
        }

        private void MassUpdateDropDown_Click(object sender, EventArgs e)
        {
            ResetCheckState();
            // Opens the menu just below the control's bottom-left corner.
            dropDownMenu.Show(this, new System.Drawing.Point(0, this.Height));
        }

        private void commandCopyCells_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            // Recorded before OptionClick is raised so that the next opening shows this item
            // checked.
            isCopyCells = true;
            OptionClick(ElredorDataGrid.ExtendMode.Copy);
            ResetCheckState();
        }

        private void commandFillSeries_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            isCopyCells = false;
            OptionClick(ElredorDataGrid.ExtendMode.FillSeries);
            ResetCheckState();
        }

        private void ResetCheckState()
        {
            if (isCopyCells)
            {
                menuItemCopyCells.Checked = true;
                menuItemFillSeries.Checked = false;
            }
            else
            {
                menuItemFillSeries.Checked = true;
                menuItemCopyCells.Checked = false;
            }
        }
    }
}
