/*
 * Hosts the grid's find and replace form. DataGridFindDialog wraps a FindControl that lays out the
 * search box, the option check boxes and the buttons, and the grid performs the search by handling
 * the FindControl events. Init copies the grid's saved FindAttributes into the check boxes and
 * keeps that object; ResetFindAttributes writes the check boxes back into it. searchParams turns
 * the same check boxes into the flag set the search uses. The Find Next, Replace and Replace All
 * buttons raise their events only when the search text is not empty.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Weltador.Elredor.Explorer.Interfaces;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    /// <summary>
    /// Find (and replace) dialog of the grid. The search itself is done by the grid through the
    /// FindControl's OnFindNext, OnReplace and OnReplaceAll events.
    /// </summary>
    internal class DataGridFindDialog : ElredorDialog
    {
        internal FindControl findControl;
        private string searchColumn;

        public DataGridFindDialog(bool replaceEnable, IElredorExplorer explorer)
            : base(explorer)
        {
            // replaceEnable decides whether the replace field and buttons are shown, and the
            // caption follows the same flag.
            findControl = new FindControl(replaceEnable);
            findControl.Dock = DockStyle.Fill;
            findControl.buttonClose.Click += new EventHandler(buttonClose_Click);
            Controls.Add(findControl);
            // No dialog buttons are requested because FindControl carries its own Close button,
            // and the client area takes the control's fixed 420 x 190 size.
            ButtonStyle = ElredorButtonStyle.None;
            ClientSize = findControl.Size;
            Text = replaceEnable ? "Find and Replace" : "Find";
            // Pressing Enter in the dialog clicks Find Next.
            AcceptButton = findControl.buttonFindNext;
        }

        /// <summary>
        /// Caption of the column searched in; null when the search covers all columns.
        /// </summary>
        public string SearchColumn
        {
            get { return searchColumn; }
            set
            {
                searchColumn = value;
                // The check box caption names the column; for example, a value of "Price" reads
                // "Find in field Price", and null restores the generic caption.
                findControl.chkFindInCurrentField.Text = value == null ? "Find in current field" : "Find in field " + value;
            }
        }

        public ElredorDialogResult ShowDialogEx(ElredorDataGrid ctrl)
        {
            // The owner passed to ShowDialog is the explorer found from the form that contains the
            // grid.
            return ShowDialog(Utilities.FindElredorExplorer(ctrl.FindForm()));
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }

    /// <summary>
    /// The fields and buttons of the find dialog. The search options are kept in the grid's
    /// FindAttributes between searches.
    /// </summary>
    internal class FindControl : UserControl
    {
        internal TextBox textSearch = new TextBox();
        internal TextBox textReplace = new TextBox();
        internal CheckBox chkMatchCase = new CheckBox();
        internal CheckBox chkMatchWholeString = new CheckBox();
        internal CheckBox chkFindInCurrentField = new CheckBox();
        internal CheckBox chkActualValue = new CheckBox();
        internal CheckBox chkIncrementSearch = new CheckBox();
        internal Button buttonFindNext = new Button();
        internal Button buttonReplace = new Button();
        internal Button buttonReplaceAll = new Button();
        internal Button buttonClose = new Button();
        internal bool isReplaceEnable;
        /// <summary>
        /// Attributes object received in Init and written back by ResetFindAttributes; it is null
        /// until Init runs.
        /// </summary>
        private ElredorDataGrid.FindAttributes findAttributes;

        internal event EventHandlerEx OnFindNext;
        internal event EventHandlerEx OnReplace;
        internal event EventHandlerEx OnReplaceAll;

        public FindControl(bool replaceEnable)
        {
            isReplaceEnable = replaceEnable;
            Size = new Size(420, 190);
            Label labelSearch = new Label();
            labelSearch.Text = "Find what:";
            labelSearch.SetBounds(8, 12, 90, 20);
            textSearch.SetBounds(100, 10, 200, 20);
            Label labelReplace = new Label();
            labelReplace.Text = "Replace with:";
            labelReplace.SetBounds(8, 38, 90, 20);
            labelReplace.Visible = replaceEnable;
            textReplace.SetBounds(100, 36, 200, 20);
            textReplace.Visible = replaceEnable;
            // The five check boxes are stacked 22 pixels apart starting at y = 66, which gives
            // tops of 66, 88, 110, 132 and 154.
            int top = 66;
            foreach (CheckBox check in new CheckBox[] { chkMatchCase, chkMatchWholeString, chkFindInCurrentField, chkActualValue, chkIncrementSearch })
            {
                check.SetBounds(8, top, 290, 20);
                top += 22;
            }
            chkMatchCase.Text = "Match case";
            chkMatchWholeString.Text = "Match whole string";
            chkFindInCurrentField.Text = "Find in current field";
            chkActualValue.Text = "Search actual values";
            chkIncrementSearch.Text = "Incremental search";
            // The four buttons form a column at x = 310 with tops of 8, 38, 68 and 98; the hidden
            // replace buttons keep their slots, so Close stays at 98 even in find-only mode.
            top = 8;
            foreach (Button button in new Button[] { buttonFindNext, buttonReplace, buttonReplaceAll, buttonClose })
            {
                button.SetBounds(310, top, 100, 24);
                top += 30;
            }
            buttonFindNext.Text = "Find Next";
            buttonReplace.Text = "Replace";
            buttonReplaceAll.Text = "Replace All";
            buttonClose.Text = "Close";
            buttonReplace.Visible = buttonReplaceAll.Visible = replaceEnable;
            buttonFindNext.Click += new EventHandler(buttonFindNext_Click);
            buttonReplace.Click += new EventHandler(buttonReplace_Click);
            buttonReplaceAll.Click += new EventHandler(buttonReplaceAll_Click);
            Controls.AddRange(new Control[] { labelSearch, textSearch, labelReplace, textReplace, chkMatchCase, chkMatchWholeString,
                chkFindInCurrentField, chkActualValue, chkIncrementSearch, buttonFindNext, buttonReplace, buttonReplaceAll, buttonClose });
        }

        public string SearchText
        {
            get { return textSearch.Text; }
            set { textSearch.Text = value; }
        }

        internal string searchString
        {
            get { return textSearch.Text; }
        }

        internal string replaceString
        {
            get { return textReplace.Text; }
        }

        /// <summary>
        /// The search options as checked in the dialog.
        /// </summary>
        internal ElredorDataGridSearchParameters searchParams
        {
            get
            {
                // Case and value source always add one flag of their pair, while whole string and
                // current field add a flag only when checked. With only Match case checked, the
                // result is CaseSensitive | FormattedText.
                ElredorDataGridSearchParameters result = chkMatchCase.Checked ? ElredorDataGridSearchParameters.CaseSensitive : ElredorDataGridSearchParameters.NotCaseSensitive;
                result |= chkActualValue.Checked ? ElredorDataGridSearchParameters.ActualValue : ElredorDataGridSearchParameters.FormattedText;
                if (chkMatchWholeString.Checked)
                    result |= ElredorDataGridSearchParameters.MatchWholeString;
                if (chkFindInCurrentField.Checked)
                    result |= ElredorDataGridSearchParameters.FindIncurrentField;
                return result;
            }
        }

        /// <summary>
        /// Fills the options from the grid's find attributes.
        /// </summary>
        internal void Init(bool incrementSearch, ElredorDataGrid.FindAttributes attributes, ElredorDataGridColumn column)
        {
            findAttributes = attributes;
            chkIncrementSearch.Checked = incrementSearch;
            chkMatchCase.Checked = attributes.isMatchCase;
            chkMatchWholeString.Checked = attributes.isMatchWholeString;
            // Current field can be chosen only when a column is current; with a null column the
            // saved choice is shown unchecked and the box is disabled.
            chkFindInCurrentField.Checked = attributes.isFindInCurrentField && column != null;
            chkFindInCurrentField.Enabled = column != null;
            chkActualValue.Checked = attributes.isActualValue;
        }

        /// <summary>
        /// Stores the options back in the grid's find attributes.
        /// </summary>
        internal void ResetFindAttributes()
        {
            // Nothing can be stored when Init was never called.
            if (findAttributes == null)
                return;
            findAttributes.isMatchCase = chkMatchCase.Checked;
            findAttributes.isMatchWholeString = chkMatchWholeString.Checked;
            findAttributes.isFindInCurrentField = chkFindInCurrentField.Checked;
            findAttributes.isActualValue = chkActualValue.Checked;
        }

        private void buttonFindNext_Click(object sender, EventArgs e)
        {
            Raise(OnFindNext);
        }

        private void buttonReplace_Click(object sender, EventArgs e)
        {
            // Replaces the found value, then moves on to the next one.
            if (Raise(OnReplace))
                Raise(OnFindNext);
        }

        private void buttonReplaceAll_Click(object sender, EventArgs e)
        {
            Raise(OnReplaceAll);
        }

        private bool Raise(EventHandlerEx handler)
        {
            // A missing handler or an empty search text makes the call a no-op that returns false,
            // which also keeps Replace from moving on to the next match.
            if (handler == null || searchString.Length == 0)
                return false;
            // The form, not this control, is passed as sender, and the handler's bool result goes
            // back to the caller; Replace uses it to decide whether to search again.
            return handler(FindForm(), EventArgs.Empty);
        }
    }
}
