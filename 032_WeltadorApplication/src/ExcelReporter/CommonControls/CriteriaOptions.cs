using System;
using System.Windows.Forms;
using Weltador.Application.Br.Core.ContainerObjects;

namespace Weltador.Application.ExcelReporter.CommonControls
{
    /// <summary>
    /// Warns that the report's data sets have no criteria, so a run or a publish may fetch all
    /// rows: OK goes on, Cancel stops. The check box keeps the warning from being shown again
    /// before a run; publishing always warns, so it is not offered there.
    /// </summary>
    public partial class CriteriaOptions : Form
    {
        public CriteriaOptions(bool publish)
        {
            InitializeComponent();
            checkBoxDoNotShow.Checked = !BrExecutionTemplate.Instance.AskCriteriaMessage;
            checkBoxDoNotShow.Enabled = !publish;
        }

        /// <summary>Whether the warning is shown again before the next run.</summary>
        public bool ShowAgain
        {
            get { return !checkBoxDoNotShow.Checked; }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
