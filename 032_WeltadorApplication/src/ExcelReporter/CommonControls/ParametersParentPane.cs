using System;
using System.Windows.Forms;
using Weltador.Application.Br.Core.UiHelpers;

namespace Weltador.Application.ExcelReporter.CommonControls
{
    /// <summary>
    /// Hosts the standard parameter and function parameter tabs.
    /// </summary>
    public class ParametersParentPane : UserControl
    {
        private System.ComponentModel.IContainer components;
        private TabControl tabControlParameters;
        private TabPage tabPageStandardParam;
        private TabPage tabPageFunctionalParam;
        private ParameterPane parameterPane1;
        private FunctionParameters functionParameters1;

        /// <summary>
        /// Constructor
        /// </summary>
        public ParametersParentPane()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This function displays the OLAP Parameterm, Standard Pamameter 
        /// and Functional Parameter gui.
        /// </summary>
        public void DisplayParameters()
        {
            parameterPane1.DisplayParameters();
            // Function parameters are loaded before the list is populated from them.
            functionParameters1.LoadFunctionParameters();
            functionParameters1.PopulateList();
        }

        /// <summary>
        /// This function will select the tab (standard parameter or function parameter)
        /// where the focus is on and set the focus on the corresponding tab.
        /// </summary>
        /// <param name="loc">This is a location where the focus is on.</param>
        public void SetFocus(Location loc)
        {
            // Location types other than these two are ignored, and the selected tab stays as it
            // is.
            if (loc.Type == LocationType.StdParameterDesign)
            {
                // The tab is switched before focus is passed on, so the target control is on the
                // visible page.
                tabControlParameters.SelectedTab = tabPageStandardParam;
                parameterPane1.SetFocus(loc);
            }
            else if (loc.Type == LocationType.FncParameterDesign)
            {
                tabControlParameters.SelectedTab = tabPageFunctionalParam;
                functionParameters1.SetFocus(loc);
            }
        }

        /// <summary>
        /// Refresh the parameter combobox in tab1.
        /// </summary>
        public void RefreshParameterCombo()
        {
            parameterPane1.RefreshParameterCombo();
        }

        /// <summary>
        /// Invokes the control size changed
        /// </summary>
        /// <param name="e">An EventArgs containing event data</param>
        protected override void OnSizeChanged(EventArgs e)
        {
            // This uses the same deferral as ParameterPane: base handling is queued once a handle
            // exists, and runs at once in the designer or before the handle is created.
            if (!DesignMode && IsHandleCreated)
                BeginInvoke((MethodInvoker)delegate
                {
                    base.OnSizeChanged(e);
                });
            else
                base.OnSizeChanged(e);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// No components container is created here, so components stays null and Dispose only calls
        /// the base.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParametersParentPane));
            this.tabControlParameters = new TabControl();
            this.tabPageStandardParam = new TabPage();
            this.parameterPane1 = new ParameterPane();
            this.tabPageFunctionalParam = new TabPage();
            this.functionParameters1 = new FunctionParameters();
            this.tabControlParameters.SuspendLayout();
            this.tabPageStandardParam.SuspendLayout();
            this.tabPageFunctionalParam.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlParameters
            // 
            this.tabControlParameters.Controls.Add(this.tabPageStandardParam);
            this.tabControlParameters.Controls.Add(this.tabPageFunctionalParam);
            resources.ApplyResources(this.tabControlParameters, "tabControlParameters");
            this.tabControlParameters.Name = "tabControlParameters";
            this.tabControlParameters.SelectedIndex = 0;
            // 
            // tabPageStandardParam
            // 
            this.tabPageStandardParam.Controls.Add(this.parameterPane1);
            resources.ApplyResources(this.tabPageStandardParam, "tabPageStandardParam");
            this.tabPageStandardParam.Name = "tabPageStandardParam";
            this.tabPageStandardParam.UseVisualStyleBackColor = true;
            // 
            // parameterPane1
            // 
            resources.ApplyResources(this.parameterPane1, "parameterPane1");
            this.parameterPane1.Name = "parameterPane1";
            // 
            // tabPageFunctionalParam
            // 
            this.tabPageFunctionalParam.Controls.Add(this.functionParameters1);
            resources.ApplyResources(this.tabPageFunctionalParam, "tabPageFunctionalParam");
            this.tabPageFunctionalParam.Name = "tabPageFunctionalParam";
            this.tabPageFunctionalParam.UseVisualStyleBackColor = true;
            // 
            // functionParameters1
            // 
            resources.ApplyResources(this.functionParameters1, "functionParameters1");
            this.functionParameters1.Name = "functionParameters1";
            // 
            // ParametersParentPane
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabControlParameters);
            this.Name = "ParametersParentPane";
            this.tabControlParameters.ResumeLayout(false);
            this.tabPageStandardParam.ResumeLayout(false);
            this.tabPageFunctionalParam.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
