/*
 * Shows a borderless white window of fixed size, centred on screen and kept off the taskbar, whose
 * only content is a bold title label filling it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Weltador.Application.PlantDesign.Migration.Manager
{
    /// <summary>
    /// The splash window shown while the main form is created (see SplashAppContext).
    /// </summary>
    public class Splash : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label labelTitle;

        public Splash()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelTitle = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.labelTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelTitle.Font = new System.Drawing.Font("Tahoma", 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Text = "WELTADOR Asset Information Integration Manager";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(400, 200);
            this.Controls.Add(this.labelTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Splash";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
