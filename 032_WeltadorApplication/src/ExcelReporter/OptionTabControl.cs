/*
 * A button tab in an options dialog. Clicking it passes this tab's control id to the owning
 * BAOptionsDialog through InvokeTabs. The dialog can then call SetColor on the chosen tab and
 * ResetColor on the others to mark which one is selected.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.ExcelReporter.Properties;
using Weltador.Application.ExcelReporter.ReportDesigner;
using Weltador.Application.ExcelReporter.ServerAccess;

namespace Weltador.Application.ExcelReporter
{
    public partial class OptionTabControl : UserControl
    {
        protected string controlId = String.Empty;
        private BAOptionsDialog optionsDialog;
        Color mouseClicked = Color.FromArgb(134, 191, 160);
        Color mouseOver = Color.FromArgb(211, 240, 224);

        public OptionTabControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The text and hover/press colours are set after InitializeComponent because the designer
        /// code sets both flat colours to YellowGreen. Setting them earlier would let the designer
        /// values overwrite them.
        /// </summary>
        public OptionTabControl(BAOptionsDialog thisDialog, string controlId, string optionText)
        {
            this.optionsDialog = thisDialog;
            this.controlId = controlId;
            InitializeComponent();
            this.buttonOption.Text = optionText;
            buttonOption.FlatAppearance.MouseOverBackColor = mouseOver;
            buttonOption.FlatAppearance.MouseDownBackColor = mouseClicked;
        }
        
        private void buttonOption_Click(object sender, EventArgs e)
        {
            optionsDialog.InvokeTabs(controlId);
        }
        
        /// <summary>
        /// Reuses the pressed colour as the tab's resting background, so a selected tab looks the
        /// same as one being clicked.
        /// </summary>
        public void SetColor() 
        {
            buttonOption.BackColor = mouseClicked;
        }

        public void ResetColor() 
        {
            buttonOption.BackColor = Color.Transparent;
        }
    }
}
