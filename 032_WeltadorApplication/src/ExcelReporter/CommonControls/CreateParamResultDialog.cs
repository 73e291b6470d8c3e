/*
 * Offers two follow-up actions for a report parameter: adding it as a filter criterion of the
 * report book, and jumping to its design location. Each link handler calls the static
 * ReportController panes, swaps its icon to the ok image, disables itself and reports to
 * ClickMonitor. ClickMonitor closes the dialog after the second action, and the Close button can
 * end it earlier.
 */
using System;
using System.Windows.Forms;

using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.ExcelReporter.Properties;
using Weltador.Application.ExcelReporter.ReportDesigner;


namespace Weltador.Application.ExcelReporter.CommonControls
{
    public partial class CreateParamResultDialog : Form
    {
        /// <summary>
        /// Set once in the constructor; both link handlers act on it, and its ParameterName fills
        /// the prompt text.
        /// </summary>
        private ReportParameter parameter;
        /// <summary>
        /// Counts the actions taken. Each link disables itself after one click, so reaching 2 means
        /// both actions were taken.
        /// </summary>
        private int clickCounter;

        public CreateParamResultDialog(ReportParameter param)
        {
            InitializeComponent();
            parameter = param;
            label1.Text = string.Format(Resources.MSGCREATENEWPARAM, parameter.ParameterName);          
        }

        private void linkLabelAddBookFilter_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ReportController.DesignPane.AddParameterFilterCriteria(parameter);
            ReportController.MainCtrl.UpdateGui(true, false, false, false, false);

            Location location = new Location();
            location.Type = LocationType.CriteriaReport;
            ReportController.DesignPane.ReportBookPane.SetFocus(location);
            
            pictureBoxApplyFilter.Image = Resources.ok;
            linkLabelAddBookFilter.Enabled = false;
            ClickMonitor();
        }

        private void linkLabelNavigateToParam_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ReportController.MainCtrl.UpdateGui(true, false, false, false, false);
            Location location = new Location();
            // The parameter's name serves as the location id, so the focus lands on this
            // parameter's design entry.
            location.ParameterId = parameter.ParameterName;
            location.Type = LocationType.StdParameterDesign;
            ReportController.DesignPane.ReportBookPane.SetFocus(location);

            pictureBoxNavigateToParam.Image = Resources.ok;
            linkLabelNavigateToParam.Enabled = false;
            ClickMonitor();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ClickMonitor()
        {
            this.clickCounter++;
            if (clickCounter >= 2)
            {
                Close();
            }
        }
    }
}
