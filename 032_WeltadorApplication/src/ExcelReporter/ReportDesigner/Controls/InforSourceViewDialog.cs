#region System namespaces
using System.Windows.Forms;
#endregion

#region Weltador Solution namespace
using Weltador.Application.ExcelReporter.UIControls;
#endregion

namespace Weltador.Application.ExcelReporter.ReportDesigner.Controls
{
    /// <summary>
    /// Displays attributes and facts selection view.
    /// This will pull out when un-docked from report designer.
    /// </summary>
    public partial class InforSourceViewDialog : Form
    {
        #region Constructors

        public InforSourceViewDialog()
        {
            InitializeComponent();

            // Replaces the SlateBlue set in InitializeComponent, so it must come after that call.
            panelTitle.BackColor = ThemeManager.WELTADORPurple;

            // Undocking is allowed not to select facts (applicable only when design is in pivot)
            this.selectionViewDisplayFields1.DisableSelectFactMapButton();

            this.titleButtonInformationSources.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.expanded);
            this.buttonUndock.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.stable);

            // Any execute from the action pane closes this window. The event also keeps this form
            // referenced.
            ReportController.MainCtrl.ActionPaneControl.ExecuteClick += new ActionsPane.ExecuteEventHandler(ActionPaneControl_ExecuteClick);
        }

        #endregion

        #region Control Events

        void ActionPaneControl_ExecuteClick(object sender)
        {
            Close();
        }

        /// <summary>
        /// Undock button event handler to undock Info sources from window
        /// </summary>
        private void buttonUndock_Click(object sender, System.EventArgs e)
        {
            // Pressing undock on the undocked window closes it.
            Close();
        }

        #endregion
    }
}
