/*
 * Builds a fixed-size progress window in code with three text rows, where the server and rendering
 * rows each get a marker label to their right that starts hidden. Callers set each row's text
 * through the setters and switch the markers with the Display methods; setting the rendering text
 * also shows its marker.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Weltador.Application.ExcelReporter.ReportDesigner
{
    /// <summary>
    /// The progress window of a report execution: its three steps (prepare, server, rendering), each
    /// with its label, and a marker while the server or the rendering works.
    /// </summary>
    public class ReportExecutionProgress : Form
    {
        private readonly Label labelPrepare = new Label();
        private readonly Label labelServer = new Label();
        private readonly Label labelRendering = new Label();
        private readonly Label markerServer = new Label();
        private readonly Label markerRendering = new Label();

        public ReportExecutionProgress()
        {
            Text = ReportController.ApplicationName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            // Without a control box the user cannot close the window from its title bar; the
            // caller has to close it.
            ControlBox = false;
            ClientSize = new Size(360, 100);
            AddRow(labelPrepare, null, 10);
            AddRow(labelServer, markerServer, 40);
            AddRow(labelRendering, markerRendering, 70);
        }

        /// <summary>
        /// Places the label 10 px from the left and 300 px wide at the given top, and a marker,
        /// when given, at x 320 in the same row; rows at 10, 40 and 70 fit the 100 px client
        /// height.
        /// </summary>
        private void AddRow(Label label, Label marker, int top)
        {
            label.SetBounds(10, top, 300, 20);
            Controls.Add(label);
            if (marker != null)
            {
                marker.SetBounds(320, top, 30, 20);
                marker.Text = "\u231B";
                marker.Visible = false;
                Controls.Add(marker);
            }
        }

        public void SetPrepareSetLabel(string text)
        {
            labelPrepare.Text = text;
        }

        public void SetServerStatusProgressLabel(string text)
        {
            labelServer.Text = text;
        }

        public void SetRenderingStatusProgressLabel(string text)
        {
            labelRendering.Text = text;
            // The rendering marker turns on together with the text;
            // DisplayRenderingProgressIcon(false) hides it again.
            markerRendering.Visible = true;
        }

        public void DisplayServerWaitingIcon(bool show)
        {
            markerServer.Visible = show;
        }

        public void DisplayRenderingProgressIcon(bool show)
        {
            markerRendering.Visible = show;
        }
    }
}
