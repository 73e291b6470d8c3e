using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    /// <summary>Used internally by <see cref="ElredorDataGrid">ElredorDataGrid</see>: a cell editor
    /// with an editable text (plain, or rich text when RtfEnabled) and a LOV button.</summary>
    [ToolboxItem(false)]
    public class ElredorDataGridEditableLov : UserControl, IElredorDataGridEditorText, IElredorDataGridEditorDropDown
    {
        private TextBoxEx textBox;
        private ElredorRichTextBoxEx richTextBox;
        private ElredorLovButtonEx lovButton;
        private bool rtfEnabled;
        private bool readOnly;
        private event EventHandler dataGridEditorValueChanged;

        public ElredorDataGridEditableLov()
        {
            textBox = new TextBoxEx();
            textBox.BorderStyle = BorderStyle.None;
            textBox.Dock = DockStyle.Fill;
            textBox.TextChanged += new EventHandler(editor_TextChanged);

            lovButton = new ElredorLovButtonEx();
            lovButton.Appearance = ElredorLovButtonEx.ButtonAppearance.Flat;
            lovButton.Dock = DockStyle.Right;
            lovButton.Width = 15;
            lovButton.Click += new EventHandler(lovButton_Click);

            Controls.Add(textBox);
            Controls.Add(lovButton);
            BackColor = ColorEx.GridBackColor;
        }

        /// <summary>Occurs when the value in the editor changes.</summary>
        public event EventHandler DataGridEditorValueChanged
        {
            add { dataGridEditorValueChanged += value; }
            remove { dataGridEditorValueChanged -= value; }
        }

        /// <summary>The plain text box of the editor.</summary>
        [Browsable(false)]
        public ElredorTextBox TextControl
        {
            get { return textBox; }
        }

        /// <summary>The rich text box of the editor, made on first use.</summary>
        [Browsable(false)]
        public Weltador.Elredor.Windows.Forms.ElredorRichTextBox RtfControl
        {
            get
            {
                if (richTextBox == null)
                {
                    richTextBox = new ElredorRichTextBoxEx();
                    richTextBox.BorderStyle = BorderStyle.None;
                    richTextBox.Dock = DockStyle.Fill;
                    richTextBox.Visible = rtfEnabled;
                    richTextBox.TextChanged += new EventHandler(editor_TextChanged);
                    Controls.Add(richTextBox);
                    richTextBox.BringToFront();
                }
                return richTextBox;
            }
        }

        /// <summary>Edits rich text instead of plain text.</summary>
        [DefaultValue(false)]
        public bool RtfEnabled
        {
            get { return rtfEnabled; }
            set
            {
                rtfEnabled = value;
                textBox.Visible = !value;
                if (value || richTextBox != null)
                    RtfControl.Visible = value;
            }
        }

        [DefaultValue(false)]
        public bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                readOnly = value;
                textBox.ReadOnly = value;
                if (richTextBox != null)
                    richTextBox.ReadOnly = value;
            }
        }

        [DefaultValue(CharacterCasing.Normal)]
        public CharacterCasing CharacterCasing
        {
            get { return textBox.CharacterCasing; }
            set { textBox.CharacterCasing = value; }
        }

        public override string Text
        {
            get { return rtfEnabled ? RtfControl.Rtf : textBox.Text; }
            set
            {
                if (rtfEnabled)
                    RtfControl.Rtf = value;
                else
                    textBox.Text = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object CellValue
        {
            get { return Text; }
            set { Text = value == null ? "" : value.ToString(); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int CursorPosition
        {
            get { return rtfEnabled ? RtfControl.SelectionStart : textBox.SelectionStart; }
            set
            {
                if (rtfEnabled)
                    RtfControl.SelectionStart = value;
                else
                    textBox.SelectionStart = value;
            }
        }

        /// <summary>Used internally by <see cref="ElredorDataGrid">ElredorDataGrid</see>. Opens the drop-down of the editor.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual bool ShowDropDown
        {
            get { return false; }
            set
            {
                if (value)
                    OnClickLovButton();
            }
        }

        public Image ButtonDownImage(int height)
        {
            return null;
        }

        /// <summary>
        /// Handles the editor keys of the pop-up: F2 and Alt+Down close it again.
        /// </summary>
        internal bool ProcessCommands(Keys keyData)
        {
            if (keyData == Keys.F2 || keyData == (Keys.Alt | Keys.Down) || keyData == (Keys.Alt | Keys.Up))
            {
                ShowDropDown = false;
                return true;
            }
            return false;
        }

        /// <summary>Called when LOV button is clicked; raises Click.</summary>
        protected virtual void OnClickLovButton()
        {
            OnClick(EventArgs.Empty);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == (Keys.Alt | Keys.Down) || keyData == Keys.F4)
            {
                ShowDropDown = true;
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        private void lovButton_Click(object sender, EventArgs e)
        {
            ShowDropDown = !ShowDropDown;
        }

        private void editor_TextChanged(object sender, EventArgs e)
        {
            if (dataGridEditorValueChanged != null)
                dataGridEditorValueChanged(this, EventArgs.Empty);
        }
    }

    /// <summary>Used internally by <see cref="ElredorDataGrid">ElredorDataGrid</see>: the LOV
    /// button shown at the right edge of a cell; Click opens the cell's list of values.</summary>
    [ToolboxItem(false)]
    public class ElredorDataGridLovButton : ElredorLovButton
    {
        public ElredorDataGridLovButton()
        {
            Appearance = ButtonAppearance.Flat;
            Cursor = Cursors.Arrow;
        }
    }
}
