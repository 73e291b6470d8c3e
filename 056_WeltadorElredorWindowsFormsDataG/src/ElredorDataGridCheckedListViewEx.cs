/*
 * A ListView that moves an item whose check state the user changes so that checked items gather at
 * the top. This happens only when autoArrange is on and the control has had at least one
 * mouse-down. The donotExecuteItemCheck flag turns the moving off while the control itself clears,
 * reorders or rechecks items. The flag starts true, so moving stays off until a caller sets it
 * false; RefreshArrangedItems also clears it when it finishes. Init is raised just before a moved
 * item is taken out of the list.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using System.Resources;
using System.Security.Cryptography;
using System.Media;
using Weltador.Elredor.Core;
using Weltador.Elredor.Windows.Forms.CommonControls;
using Weltador.Elredor.Windows.Forms.DataGrid;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    [ToolboxItem(false)]
    public class ElredorDataGridCheckedListViewEx : ListView
    {
        public event ItemCheckEventHandler Init;

        public bool autoArrange = true;
        public bool donotExecuteItemCheck = true;

        public ElredorDataGridCheckedListViewEx()
        {
            ElredorRightToLeftUtilities.ApplyDirection(this);
            this.RightToLeftLayout = this.RightToLeft == RightToLeft.Yes;
        }

        public void Clear()
        {
            // Remembers whether moving was on, turns it off while clearing, and then turns it back
            // on. If moving was already off, it stays off.
            bool clear = !this.donotExecuteItemCheck; 

            if (clear)
                this.donotExecuteItemCheck = true;
            this.Items.Clear();
            if (clear)
                this.donotExecuteItemCheck = false;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Checks made by code before the first click must not move items, so moving is enabled
            // only from the first mouse-down on.
            this.initOk = true;
        }

        public void RefreshArrangedItems()
        {
            this.donotExecuteItemCheck = true;

            // Checked items are copied first because removing them from Items also changes
            // CheckedItems, which would break a loop over it. They are then put back at positions
            // 0 to n-1 in the same order.
            ArrayList checkedItems = new ArrayList();

            for (int i = 0; i < this.CheckedItems.Count; i++)
                checkedItems.Add(this.CheckedItems[i]);

            for (int i = 0; i < checkedItems.Count; i++)
                this.Items.Remove((ListViewItem)checkedItems[i]);

            for (int i = 0; i < checkedItems.Count; i++)
                this.Items.Insert(i, (ListViewItem)checkedItems[i]);

            this.donotExecuteItemCheck = false;
        }

        private bool initOk = false;
        /// <summary>
        /// ItemCheck fires before the check changes. item.Checked still holds the old state, and
        /// e.NewValue holds the coming one.
        /// </summary>
        protected override void OnItemCheck(ItemCheckEventArgs e)
        {
            base.OnItemCheck(e);
            if (!this.donotExecuteItemCheck)
            {
                if (this.initOk && this.autoArrange)
                {
                    ListViewItem item = this.Items[e.Index];
                    bool isChecked = e.NewValue == CheckState.Checked;
                    if (isChecked != item.Checked)
                    {
                        this.donotExecuteItemCheck = true;
                        item.Selected = false;

                        if (this.Init != null)
                            this.Init(this, e);

                        // The item is placed just after the last checked item that remains.
                        // Example: A and B are checked, C and D are not, and D gets checked. D is
                        // removed, the last checked index is 1, and D is inserted at 2, giving A,
                        // B, D, C.
                        int i = -1;
                        this.Items.Remove(item);
                        if (this.CheckedIndices.Count > 0)
                        {
                            i = this.CheckedIndices[this.CheckedIndices.Count - 1] + 1;
                            if (this.Items.Count > i)
                                this.Items.Insert(i, item);
                            else
                                this.Items.Add(item);
                        }
                        else
                            this.Items.Insert(0, item);

                        item.EnsureVisible();
                        // The check is set directly while handling is switched off, so the nested
                        // ItemCheck does nothing. If the item lands back at e.Index, the event's
                        // pending value is set back to its current value.
                        item.Checked = e.NewValue == CheckState.Checked;
                        this.donotExecuteItemCheck = true;
                        int x = this.Items.IndexOf(item);
                        if (e.Index == x)
                            e.NewValue = e.CurrentValue;
                        item.Selected = true;
                        this.donotExecuteItemCheck = false;
                    }
                }
            }
        }
    }
}
