/*
 * Edits two publishing flags: the BA connection removal flag on the system template and the PDF
 * view setting on the design template's report book. The control keeps the two choices exclusive
 * in the UI: checking either box disables the other, and unchecking it enables the other again.
 * Each click writes both fields back through SaveData at once. Outside Design mode both boxes stay
 * disabled.
 */
using Weltador.Application.Br.Core.ContainerObjects;
using System;
using System.Windows.Forms;

namespace Weltador.Application.ExcelReporter
{
    public partial class SavePublishOptions : UserControl
    {
        bool removeBaWhenOrder;
        bool showWithPDF;

        public SavePublishOptions()
        {
            InitializeComponent();
            LoadData();
            // This is called after LoadData, so outside Design mode both boxes end up disabled,
            // whatever LoadData left enabled.
            DisableCheckBoxes();
        }

        public void LoadData()
        {
            removeBaWhenOrder = BrSystemTemplate.Instance.RemoveBaConnection;
            showWithPDF = BrDesignTemplate.Instance.ReportBook.ShowWithPdf;

            checkBoxPublish.Checked = removeBaWhenOrder;
            checkBoxViewWithPDF.Checked = showWithPDF;

            // If both stored flags are true, the publish box takes precedence, and only the PDF
            // box is disabled.
            if (checkBoxPublish.Checked == true)
            {
                checkBoxViewWithPDF.Enabled = false;
            }
            else if (checkBoxViewWithPDF.Checked == true)
            {
                checkBoxPublish.Enabled = false;
            }
        }

        public void SaveData()
        {
            BrSystemTemplate.Instance.RemoveBaConnection = removeBaWhenOrder;
            BrDesignTemplate.Instance.ReportBook.ShowWithPdf = showWithPDF;
        }


        public void DisableCheckBoxes()
        {
            if (BrSystemTemplate.Instance.Mode != Application.Br.Core.Enumerations.ReportMode.Design)
            {
                checkBoxPublish.Enabled = false;
                checkBoxViewWithPDF.Enabled = false;
            }
        }

        private void checkBoxPublish_Click(object sender, EventArgs e)
        {
            removeBaWhenOrder = checkBoxPublish.Checked;
            // Both fields are saved here, so the change takes effect without a separate SaveData
            // call.
            SaveData();
            if (checkBoxPublish.Checked == true)
            {
                checkBoxViewWithPDF.Enabled = false;
            }
            else
            {
                checkBoxViewWithPDF.Enabled = true;
            }
        }

        private void checkBoxViewWithPDF_Click(object sender, EventArgs e)
        {
            showWithPDF = checkBoxViewWithPDF.Checked;
            SaveData();

            if (checkBoxViewWithPDF.Checked == true)
            {
                checkBoxPublish.Enabled = false;
            }
            else
            {
                checkBoxPublish.Enabled = true;
            }
        }
    }
}
