/*
 * Adapts the date range picker as a borderless data grid cell editor. Its own ValueChanged handler
 * forwards each change to DataGridEditorValueChanged subscribers, with the picker as sender.
 * Reading CellValue runs Parse first and then returns TextValue, which is null while the picker
 * holds any value. The drop-down is always reported as shown and offers no button image.
 */
using System;
using System.Drawing;
using Weltador.Elredor.Data;
using System.Windows.Forms;
using System.ComponentModel;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    internal class DateRangePickerDropDown : DateRangePicker, IElredorDataGridEditorDropDown, IElredorDataGridEditorText
    {
        private EventHandler cellValueChanged = null;

        public DateRangePickerDropDown()
        {
            BorderStyle = BorderStyle.None;
            ValueChanged += new EventHandler(dateRangePicker_ValueChanged);
        }

        private void dateRangePicker_ValueChanged(object sender, EventArgs e)
        {
            if (cellValueChanged != null)
            {
                cellValueChanged(sender, e);
            }
        }

        #region IElredorDataGridEditorText Members

        public event EventHandler DataGridEditorValueChanged
        {
            add { cellValueChanged = (EventHandler)Delegate.Combine(cellValueChanged, value); }
            remove { cellValueChanged = (EventHandler)Delegate.Remove(cellValueChanged, value); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object CellValue
        {
            get
            {
                Parse();
                return TextValue;
            }
            set
            {
                // A null value leaves the current text unchanged instead of clearing it.
                if (value != null)
                {
                    TextValue = value.ToString();
                }
            }
        }

        #endregion

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int CursorPosition
        {
            // The caret position maps straight to the text box's SelectionStart.
            get { return SelectionStart; }
            set { SelectionStart = value; }
        }

        #region IElredorDataGridEditorDropDown Members

        public Image ButtonDownImage(int height)
        {
            return null;
        }

        public bool ShowDropDown
        {
            get{ return true;}
            // The setter discards its value, so the getter always stays true.
            set {}
        }

        #endregion

    }
}
