/*
 * Adapts the date-time picker control into a grid cell editor. CellValue takes a DateTime,
 * parsable text, or null/DBNull. It gives back DBNull when no date is set, the date when the text
 * is valid, or the raw invalid text so the grid can reject it. Invalid typing and date changes
 * reach the grid through DataGridEditorValueChanged, with PreviousDate deciding whether a date
 * change is real. The remaining members pass drop-down, cursor and formatting requests straight to
 * the base picker.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Weltador.Elredor.Core;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    /// <summary>
    /// Type date <see cref="ElredorDataGridEditor"/> that displays/hides
    /// the calendar.
    /// </summary>
    [
    ToolboxItem(false),
    ]
    public class ElredorGridDateTimePicker : ElredorDateTimePicker, IElredorDataGridEditorFormattedDisplayValue, IElredorDataGridEditorText, IElredorDataGridEditorDropDown
    {
        /// <summary>
        /// Text the picker could not accept; while non-empty, CellValue returns this text instead
        /// of a date.
        /// </summary>
        private string invalidValue = "";
        private EventHandler valueChanged;

        /// <summary>
        /// A constructor.
        /// </summary>
        public ElredorGridDateTimePicker()
        {
            // The picker shows no error messages itself; invalid input surfaces through CellValue
            // returning the raw text.
            AutoSize = false;
            SelectionLength = 0;
            SelectionStart = 0;
            BorderStyle = BorderStyle.None;
            ShowErrorMessages = false;
        }

        /// <exclude/>
        protected override void OnIncorrectTextChange(string text)
        {
            // Cleared first so valid text ends an earlier invalid state; invalid text is stored
            // and reported at once.
            invalidValue = "";
            if (!IsValidComponent)
            {
                invalidValue = text;
                valueChanged(this, null);
            }
        }

        /// <exclude/>
        protected override void OnCurrentDateChanged()
        {
            if (valueChanged != null) // valueChanged is not initialized when this function is called in ElredorDataBoundGridEditor ctor.
            {
                // Raises the change when leaving an invalid state, when the date differs from
                // PreviousDate, or for a zero date (Ticks 0) while the component is valid. A zero
                // date then also empties the editor text.
                if (!String.IsNullOrEmpty(invalidValue) || CurrentDate != PreviousDate || (CurrentDate.Ticks == 0 && IsValidComponent))
                {
                    invalidValue = "";
                    PreviousDate = CurrentDate;
                    valueChanged(this, null);
                    if (PreviousDate.Ticks == 0)
                        SetEditorString("");
                }
                else
                    invalidValue = "";
            }
            else
                invalidValue = "";
        }

        #region IElredorBaseDataGridEditor Members

        ///<exclude/>
        [
        DefaultValue(false),
        Browsable(true),
        ]
        public bool ShowZeroTime
        {
            get { return base.ShowZeroTime; }
            set { base.ShowZeroTime = value; }
        }

        /// <include file='DataGrid/CodeDoc/ElredorGridDateTimePickerDoc.xml' path='ElredorGridDateTimePickerDoc/Members/Member[@name="E:DataGridEditorValueChanged"]/*' />
        /// <seealso cref="IElredorDataGridEditorText"/>
        ///<exclude/>
        [Browsable(false)]
        public virtual event EventHandler DataGridEditorValueChanged
        {
            add { valueChanged += value; }
            remove { valueChanged -= value; }
        }

        #endregion

        #region IElredorDataGridEditorText Members

        /// <include file='DataGrid/CodeDoc/ElredorGridDateTimePickerDoc.xml' path='ElredorGridDateTimePickerDoc/Members/Member[@name="P:CellValue"]/*' />
        /// <seealso cref="ElredorDataGridEditor.CellValue"/>
        ///<exclude/>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual object CellValue
        {
            get
            {
                if (CurrentDateIsNull)
                    return DBNull.Value;
                else if (ElredorString.IsEmpty(invalidValue))
                    return DateTimeValue;
                else
                    return invalidValue;
            }
            set
            {
                // Resets to no date before applying the new value; null and DBNull leave it empty.
                PreviousDate = DateTime.MinValue;
                DateTimeValue = null;
                if (value != null && value != DBNull.Value)
                {
                    if (!(value is DateTime))
                    {
                        DateTime dtTmp;
                        // Text that DateTime.TryParse accepts is converted through IConvertible in
                        // the current culture, and PreviousDate takes that date too. A parsable
                        // value that is not IConvertible leaves the editor empty, and unparsable
                        // text is shown raw.
                        if (DateTime.TryParse(value.ToString(), out dtTmp))
                        {
                            IConvertible convertible = value as IConvertible;
                            if (convertible != null)
                            {
                                PreviousDate = convertible.ToDateTime(System.Globalization.CultureInfo.CurrentCulture);
                                DateTimeValue = PreviousDate;
                            }
                        }
                        else
                            SetEditorString(value);
                    }
                    else
                        DateTimeValue = value;
                }
            }
        }

        /// <include file='DataGrid/CodeDoc/ElredorGridDateTimePickerDoc.xml' path='ElredorGridDateTimePickerDoc/Members/Member[@name="P:CursorPosition"]/*' />
        ///<exclude/>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int CursorPosition
        {
            // Maps straight to the start of the text selection.
            get { return SelectionStart; }
            set { SelectionStart = value; }
        }
	

        #endregion

        #region IElredorDataGridEditorDropDown Members

        /// <include file='DataGrid/CodeDoc/ElredorGridDateTimePickerDoc.xml' path='ElredorGridDateTimePickerDoc/Members/Member[@name="P:ShowDropDown"]/*' />
        /// <seealso cref="IElredorDataGridEditorDropDown"/>
        ///<exclude/>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShowDropDown
        {
            get { return base.ShowDropDown; }
            set { base.ShowDropDown = value; }
        }

        /// <include file='DataGrid/CodeDoc/ElredorGridDateTimePickerDoc.xml' path='ElredorGridDateTimePickerDoc/Members/Member[@name="M:ButtonDownImage(System.Int32)"]/*' />
        /// <seealso cref="IElredorDataGridEditorDropDown"/>
        ///<exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Image ButtonDownImage(int height)
        {
            return base.ButtonDownImage(height);
        }        

        #endregion

        #region IElredorDataGridEditorFormattedDisplayValue Members

        /// <include file='DataGrid/CodeDoc/ElredorGridDateTimePickerDoc.xml' path='ElredorGridDateTimePickerDoc/Members/Member[@name="M:GetFormattedDisplayValue(System.Object)"]/*' />
        /// <seealso cref="IElredorDataGridEditorFormattedDisplayValue"/>
        ///<exclude/>
        public virtual string GetFormattedDisplayValue(object cellValue)
        {
            // Only DateTime values are formatted; anything else, such as DBNull or invalid text,
            // gives null.
            if (cellValue != null && cellValue is DateTime)
                return GetFormattedDateTime((DateTime)cellValue);
            else
                return null;
        }

        #endregion
    }
}
