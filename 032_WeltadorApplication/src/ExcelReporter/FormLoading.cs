using System;
using System.Windows.Forms;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.ExcelReporter.ReportDesigner;

namespace Weltador.Application.ExcelReporter
{
    /// <summary>
    /// Raised by FormLoading once the report is loaded and validated and the window has closed.
    /// </summary>
    public delegate void ValidationDoneHandler();

    /// <summary>
    /// A small modal "loading" window shown while the report data is loaded and the design is
    /// validated. The work starts when the window is shown; when it ends the window closes and
    /// ValidationDone is raised, so the caller can show the validation result.
    /// </summary>
    public partial class FormLoading : Form
    {
        public event ValidationDoneHandler ValidationDone;

        public FormLoading()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads the report data and validates the design. Errors go to the ErrorManager, which
        /// the validation window lists.
        /// </summary>
        private void LoadAndValidate()
        {
            try
            {
                ReportController.LoadData(true, RefreshType.All);
                BrDesignTemplate.Instance.Validate(new UiCallback());
            }
            catch (Exception ex)
            {
                ErrorManager.Report(ex);
            }
        }

        private void FormLoading_Shown(object sender, EventArgs e)
        {
            // Lets the window paint before the work blocks the message loop.
            Refresh();
            Cursor = Cursors.WaitCursor;
            LoadAndValidate();
            Cursor = Cursors.Default;
            DialogResult = DialogResult.OK;
            Close();

            if (ValidationDone != null)
            {
                ValidationDone();
            }
        }
    }
}
