/*
 * Lets the user view and change three debug display flags held on the BrSystemTemplate and
 * BrDesignTemplate singletons. The constructor copies the stored values into fields and the check
 * boxes, then locks the boxes unless the report mode is Design. Clicks change only the fields, and
 * nothing reaches the singletons until SaveData is called.
 */
using Weltador.Application.Br.Core.ContainerObjects;
using System;
using System.Windows.Forms;
using Weltador.Application.Br.Core.Enumerations;

namespace Weltador.Application.ExcelReporter
{
    public partial class BADebugOptions : UserControl
    {
        /// <summary>
        /// These hold the pending values. The click handlers edit them, and only SaveData writes
        /// them back.
        /// </summary>
        bool showDsrd;
        bool showDataSet;
        bool showDataSetDetails;

        public BADebugOptions()
        {
            InitializeComponent();
            LoadData();
            // This runs after LoadData, so boxes locked outside Design mode still show the stored
            // values.
            DisableCheckBoxes();
        }

        public void LoadData()
        {
            showDsrd = BrSystemTemplate.Instance.ShowDsrd;
            showDataSet = BrSystemTemplate.Instance.ShowDataSet;
            showDataSetDetails = BrDesignTemplate.Instance.ShowDataSetDetails;

            checkBoxShowDsrd.Checked = showDsrd;
            checkBoxShowDataSet.Checked = showDataSet;
            checkBoxDisplayDataSetInfo.Checked = showDataSetDetails;
        }

        public void SaveData()
        {
            BrSystemTemplate.Instance.ShowDsrd = showDsrd;
            BrSystemTemplate.Instance.ShowDataSet = showDataSet;
            BrDesignTemplate.Instance.ShowDataSetDetails = showDataSetDetails;
            // The debug console is switched on at every save, whatever the three flags are set to.
            BrSystemTemplate.Instance.EnableDebugConsole = true;
        }

        public void DisableCheckBoxes()
        {
            if (BrSystemTemplate.Instance.Mode != Application.Br.Core.Enumerations.ReportMode.Design)
            {
                checkBoxShowDsrd.Enabled = false;
                checkBoxShowDataSet.Enabled = false;
                checkBoxDisplayDataSetInfo.Enabled = false;
            }
        }

        private void checkBoxShowDsrd_Click(object sender, EventArgs e)
        {
            showDsrd = checkBoxShowDsrd.Checked;
        }

        private void checkBoxShowDataSet_Click(object sender, EventArgs e)
        {
            showDataSet = checkBoxShowDataSet.Checked;
        }

        private void checkBoxDisplayDataSetInfo_Click(object sender, EventArgs e)
        {
            showDataSetDetails = checkBoxDisplayDataSetInfo.Checked;
        }
    }
}
