/*
 * Edits a grid cell's multiline text in a larger floating window that opens under the cell.
 * Setting ShowDropDown to true, or clicking the LOV button, builds the floating editor if needed,
 * copies the cell's text or RTF and its read-only state into it, and shows it. When that window is
 * deactivated, ShowDropDown is set to false, which hides it. Edits made in the floating control
 * are copied back into the cell's own text or RTF control by its TextChanged handler. The
 * isInternal flag mutes that handler while content is copied outward.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    /// <summary>Used internally by <see cref="ElredorDataGrid">ElredorDataGrid</see>, but accessable for customizing purposes</summary>
    [System.ComponentModel.ToolboxItem(false)]
    public class ElredorDataGridMultilineTextBox : ElredorDataGridEditableLov
    {
        /// <summary>
        /// Created on the first open and reused after that. Whether it holds a rich text box or a
        /// plain text box is fixed by RtfEnabled at creation.
        /// </summary>
        MultilineTextBoxEditor fw;
        internal bool showDropDown;
        private bool isInternal;

        /// <summary>Returns a new instance of ElredorDataGridMultilineTextBox</summary>
        public ElredorDataGridMultilineTextBox()
        {
            TextControl.Multiline = true;
        }

        /// <summary>Used internally by <see cref="ElredorDataGrid">ElredorDataGrid</see>. Controls whether editor should show its dropdown menu, if any</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override bool ShowDropDown
        {
            get { return showDropDown; }
            set
            {
                showDropDown = value;
                if (value)
                    OnClickLovButton();
                else if (fw != null)
                    fw.Hide();
            }
        }

        /// <summary>
        /// Called when LOV button is clicked
        /// </summary>
        protected override void OnClickLovButton()
        {
            base.OnClickLovButton();

            // Marks the outward copy below. On a reopen, the TextChanged handler is already
            // attached, and this flag stops the copied text from being written straight back into
            // the cell.
            isInternal = true;
            if (fw == null)
            {
                fw = new MultilineTextBoxEditor(this);
                fw.SetEditor(RtfEnabled);
                fw.Size = new Size(Width + 2, 120);
                fw.Deactivate += new EventHandler(fw_Deactivate);
            }

            if (RtfEnabled)
            {
                Weltador.Elredor.Windows.Forms.ElredorRichTextBox rtbControl = (Weltador.Elredor.Windows.Forms.ElredorRichTextBox)fw.FloatingControl;
                rtbControl.Rtf = RtfControl.Rtf;
                rtbControl.ReadOnly = ReadOnly;
            }
            else
            {
                TextBox txtControl = (TextBox)fw.FloatingControl;
                txtControl.Text = TextControl.Text;
                txtControl.ReadOnly = ReadOnly;
            }

            // Removing the handler before adding it keeps exactly one subscription across repeated
            // opens, so each edit is copied back only once.
            fw.FloatingControl.TextChanged -= new EventHandler(FloatingControl_TextChanged);
            fw.FloatingControl.TextChanged += new EventHandler(FloatingControl_TextChanged);

            isInternal = false;

            // Places the window's top-left corner one pixel left of the cell and one pixel below
            // its bottom edge, in screen coordinates.
            fw.Location = PointToScreen(new Point(-1, Height + 1));
            fw.ShowDialog(FindForm(), Height + 1);
        }

        private void fw_Deactivate(object sender, EventArgs e)
        {
            ShowDropDown = false;
        }

        private void FloatingControl_TextChanged(object sender, EventArgs e)
        {
            if (isInternal == false)
            {
                if (RtfEnabled)
                    this.RtfControl.Rtf = ((Weltador.Elredor.Windows.Forms.ElredorRichTextBox)fw.FloatingControl).Rtf;
                else
                    TextControl.Text = fw.FloatingControl.Text;
            }
        }
    }
}
