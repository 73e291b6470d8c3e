/*
 * Lets the user pick highlight colors for six kinds of design elements and apply, save or reset
 * them in the static DesignElementsHighlighter. Each picture box's BackColor holds the pending
 * color: the constructor loads the current colors, a click on the paired combo box opens the color
 * dialog, and hovering shows the RGB values. OK first diffs the pending colors against the current
 * ones, then writes all six back, closes the form and passes the diff to ModifyColorSettings. Save
 * and Default both end by running the OK handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Weltador.Application.ExcelReporter.Properties;
using Weltador.Application.ExcelReporter.ReportDesigner;


namespace Weltador.Application.ExcelReporter.CommonControls
{
    public partial class HighlightColorSetting : Form
    {
        public HighlightColorSetting()
        {
            InitializeComponent();
            pictureBoxDesignRow.BackColor = DesignElementsHighlighter.ColorDesignRow;
            pictureBoxDesignCol.BackColor = DesignElementsHighlighter.ColorDesignCol;
            pictureBoxZoomInDrillDown.BackColor = DesignElementsHighlighter.ColorZoomInDrillDownCell;
            pictureBoxCellOptions.BackColor = DesignElementsHighlighter.ColorCellOptions;
            pictureBoxWriteback.BackColor = DesignElementsHighlighter.ColorWbCell;
            pictureBoxCellCritera.BackColor = DesignElementsHighlighter.ColorCellCritera;
        }

        /// <summary>
        /// Shared Click handler for all six combo boxes, which serve only as triggers. The sender
        /// decides which picture box receives the chosen color, and cancelling the dialog leaves
        /// every color untouched.
        /// </summary>
        private void comboBox_Click(object sender, EventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;

            if (colorDialogSelector.ShowDialog(this) == DialogResult.OK)
            {
                if (comboBox == comboBoxDesignRow)
                {
                    pictureBoxDesignRow.BackColor = colorDialogSelector.Color;
                }
                else if (comboBox == comboBoxDesignCol)
                {
                    pictureBoxDesignCol.BackColor = colorDialogSelector.Color;
                }

                if (comboBox == comboBoxZoomInDrillDown)
                {
                    pictureBoxZoomInDrillDown.BackColor = colorDialogSelector.Color;
                }

                if (comboBox == comboBoxCellOptions)
                {
                    pictureBoxCellOptions.BackColor = colorDialogSelector.Color;
                }

                if (comboBox == comboBoxWriteback)
                {
                    pictureBoxWriteback.BackColor = colorDialogSelector.Color;
                }

                if (comboBox == comboBoxCellCritera)
                {
                    pictureBoxCellCritera.BackColor = colorDialogSelector.Color;
                }
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // The diff must be taken before the assignments below. Afterwards every highlighter
            // color equals its picture box, and the dictionary would come back empty.
            Dictionary<string, Color> changedColor = BundleColorSettings();

            // Every element is written back, changed or not; only the diff tells
            // ModifyColorSettings which elements changed.
            DesignElementsHighlighter.ColorDesignRow = pictureBoxDesignRow.BackColor;
            DesignElementsHighlighter.ColorDesignCol = pictureBoxDesignCol.BackColor;
            DesignElementsHighlighter.ColorZoomInDrillDownCell = pictureBoxZoomInDrillDown.BackColor;
            DesignElementsHighlighter.ColorCellOptions = pictureBoxCellOptions.BackColor;
            DesignElementsHighlighter.ColorWbCell = pictureBoxWriteback.BackColor;
            DesignElementsHighlighter.ColorCellCritera = pictureBoxCellCritera.BackColor;

            // The form closes before the changed colors are handed on; if nothing changed, the
            // dictionary passed is empty.
            Close();
            DesignElementsHighlighter.ModifyColorSettings(changedColor); 
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Answering No leaves everything as it is. Yes applies the colors through the OK
            // handler, which also closes the form, and only then persists them with SaveSettings.
            if (MessageBox.Show(string.Format(Resources.MSGBXSAVECOLORSETTINGSQUESTION, Environment.NewLine), ReportController.ApplicationName,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            buttonOk_Click(sender, e);
            DesignElementsHighlighter.SaveSettings();
            MessageBox.Show(Resources.MSGBXSAVECOLORSETTINGS, ReportController.ApplicationName,
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void buttonDefault_Click(object sender, EventArgs e)
        {
            // The defaults only replace the pending picture-box colors, and the OK handler at the
            // end applies them. So only elements whose current color differs from its default end
            // up in the diff.
            if (MessageBox.Show(string.Format(Resources.MSGBXRESETTODEFAULTCOLORSQUESTION, Environment.NewLine), ReportController.ApplicationName,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            pictureBoxDesignRow.BackColor = DesignElementsHighlighter.DefaultColorDesignRow;
            pictureBoxDesignCol.BackColor = DesignElementsHighlighter.DefaultColorDesignCol;
            pictureBoxZoomInDrillDown.BackColor = DesignElementsHighlighter.DefaultColorZoomInDrillDownCell;
            pictureBoxCellOptions.BackColor = DesignElementsHighlighter.DefaultColorCellOptions;
            pictureBoxWriteback.BackColor = DesignElementsHighlighter.DefaultColorWbCell;
            pictureBoxCellCritera.BackColor = DesignElementsHighlighter.DefaultColorCellCritera;

            MessageBox.Show(Resources.MSGBXRESETTODEFAULTCOLORS, ReportController.ApplicationName,
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            buttonOk_Click(sender, e);
        }

        private void pictureBox_MouseHover(object sender, EventArgs e)
        {
            // Builds the tooltip from the box's pending color; for example, pure red shows as
            // [R-255,G-0,B-0]. Alpha is not shown.
            PictureBox pBox = (PictureBox)sender;
            ToolTip t = new ToolTip();
            string ColorString = string.Format("[R-{0},G-{1},B-{2}]", pBox.BackColor.R, pBox.BackColor.G, pBox.BackColor.B);
            t.SetToolTip(pBox, ColorString);
        }

        /// <summary>
        /// Maps each changed element to its new color under a fixed key. An unchanged element is
        /// left out, so the result is empty when nothing changed.
        /// </summary>
        private Dictionary<string, Color> BundleColorSettings()
        {
            Dictionary<string, Color> changedColor = new Dictionary<string, Color>();
            if (DesignElementsHighlighter.ColorDesignRow != pictureBoxDesignRow.BackColor)
            {
                changedColor.Add("WELTADOR_BR_DESIGN_ROW", pictureBoxDesignRow.BackColor);
            }
            if (DesignElementsHighlighter.ColorDesignCol != pictureBoxDesignCol.BackColor)
            {
                changedColor.Add("WELTADOR_BR_DESIGN_COL", pictureBoxDesignCol.BackColor);
            }
            if (DesignElementsHighlighter.ColorZoomInDrillDownCell != pictureBoxZoomInDrillDown.BackColor)
            {
                // One picture box covers both zoom-in and drill-down, so a change there adds two
                // entries with the same color. Changing only this color yields a two-entry
                // dictionary.
                changedColor.Add("WELTADOR_BR_ZOOM_IN", pictureBoxZoomInDrillDown.BackColor);
                changedColor.Add("WELTADOR_BR_DRILL_DOWN", pictureBoxZoomInDrillDown.BackColor);
            }
            if (DesignElementsHighlighter.ColorCellOptions != pictureBoxCellOptions.BackColor)
            {
                changedColor.Add("WELTADOR_BR_CELL_OPTIONS", pictureBoxCellOptions.BackColor);
            }
            if (DesignElementsHighlighter.ColorWbCell != pictureBoxWriteback.BackColor)
            {
                changedColor.Add("WELTADOR_BR_WRITE_BACK", pictureBoxWriteback.BackColor);
            }
            if (DesignElementsHighlighter.ColorCellCritera != pictureBoxCellCritera.BackColor)
            {
                changedColor.Add("WELTADOR_BR_CELL_CRITERA", pictureBoxCellCritera.BackColor);
            }
            return changedColor;
        }
    }
}
