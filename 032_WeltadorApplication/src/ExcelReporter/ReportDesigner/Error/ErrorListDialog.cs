/*
 * Form that shows the current error list and lets the user close it or rerun template validation.
 */
#region System Using
using System.Collections.Generic;
using System.Windows.Forms;
#endregion

#region Weltador Solution Using
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ContainerObjects;
#endregion

namespace Weltador.Application.ExcelReporter.ReportDesigner.Error
{
    public partial class ErrorListDialog : Form
    {
        public ErrorListDialog()
        {
            InitializeComponent();
            TopLevel = true;
        }

        /// <summary>
        /// Forwards the list to the grid only while ReportController.ReportValidator is null.
        /// Otherwise the call leaves the displayed list unchanged.
        /// </summary>
        public void UpdateErrorList(List<ErrorMessage> listOfErrors)
        {
            if(ReportController.ReportValidator == null)
            {
                errorList1.UpdateErrorList(listOfErrors);
            }
        }

        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void buttonRefresh_Click(object sender, System.EventArgs e)
        {
            // Starts validation of the whole design template with a new UiCallback. This handler
            // does not update the list itself.
            BrDesignTemplate.Instance.Validate(new UiCallback());
        }
    }
}
