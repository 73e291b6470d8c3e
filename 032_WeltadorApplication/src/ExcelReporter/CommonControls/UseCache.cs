using System;
using System.Windows.Forms;
using Weltador.Application.Br.Core.ContainerObjects;

namespace Weltador.Application.ExcelReporter.CommonControls
{
    /// <summary>
    /// Asked before a run when cached results exist: Yes (OK) runs on the cached results, No
    /// fetches them again from the server, Cancel stops the run. The check box keeps the question
    /// from being asked again.
    /// </summary>
    public partial class UseCache : Form
    {
        public UseCache()
        {
            InitializeComponent();
            checkBoxDoNotAsk.Checked = !BrSystemTemplate.Instance.AskForCache;
        }

        /// <summary>Whether the question is asked again before the next run.</summary>
        public bool ShowAgain
        {
            get { return !checkBoxDoNotAsk.Checked; }
        }

        private void buttonYes_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonNo_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
