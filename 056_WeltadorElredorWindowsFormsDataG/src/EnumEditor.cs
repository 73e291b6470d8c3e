/*
 * An editable enumeration cell editor whose Text setter adds each new entry after a semicolon,
 * while setting CellValue replaces the text outright.
 */
using Weltador.Elredor.Explorer.Interfaces;
using System;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    class EnumEditor : ElredorDataGridEnumerationBox
    {
        internal EnumEditor()
        {
            this.AlwaysReadOnly = false;
            this.TextControl.Mru = ElredorMruActivationType.Enabled;
        }

        public override object CellValue
        {
            get
            {
                return base.CellValue;
            }
            set
            {
                // This writes base.Text directly and so skips the appending override below, which
                // means a new cell value replaces the old text; null becomes an empty string.
                if (value != null)
                    base.Text = value.ToString();
                else
                    base.Text = String.Empty;
            }
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                if (ElredorString.HasValue(Text))
                    base.Text = base.Text + ";" + value;
                else
                    base.Text = value;
            }
        }
    }
}
