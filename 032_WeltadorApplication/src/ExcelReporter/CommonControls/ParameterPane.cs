using System;
using System.Windows.Forms;
using Weltador.Application.ExcelReporter.UIControls;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.UiHelpers;

namespace Weltador.Application.ExcelReporter.CommonControls
{
    /// <summary>
    /// This control is used to define parameters in the report definition.
    /// </summary>
    internal class ParameterPane : UserControl
    {
        /// <summary>
        /// Contains the value of splitContainer1.SplitterDistance after the second tab is selected 
        /// (Parameters tab in the excel worksheet). Used to make this control resizable.
        /// </summary>
        private int originalSpliterDistance;
        /// <summary>
        /// Both sections start expanded. The click handlers keep these flags matched to the title
        /// button images.
        /// </summary>
        private bool createdParametersVisible = true;
        private bool parameterDefinitionVisible = true;
        /// <summary>
        /// Holds the splitter position saved before each collapse or hide. Only
        /// ShowParameterDefinitionWindow reads it back.
        /// </summary>
        private int prevSpliterDistance;
        private bool autoResize;
        private System.ComponentModel.IContainer components;
        private SplitContainer splitContainer1;
        private ParameterTree parameterTree1;
        private DefineParameters defineParameters1;
        private TitleButton buttonCreatedParameters;
        private TitleButton titleButtonParamDefinition;

        /// <summary>
        /// Constructor
        /// </summary>
        public ParameterPane()
        {
            InitializeComponent();
            // Read after InitializeComponent because the initial splitter position comes from the
            // resources applied there.
            prevSpliterDistance = splitContainer1.SplitterDistance;
            originalSpliterDistance = splitContainer1.SplitterDistance;
            // Adding or removing a parameter in the definition section rebuilds the
            // created-parameters tree. Selection is synchronized by index in both directions
            // through the two Sync handlers.
            defineParameters1.ParameterAdded += new DefineParameters.ParameterEventHandler(ParameterAdded);
            defineParameters1.ParameterRemoved += new DefineParameters.ParameterEventHandler(ParameterRemoved);
            defineParameters1.SyncTreeEvent += new DefineParameters.SyncTreeEventHandler(SyncTreeEvent);
            parameterTree1.SyncComboEvent += new ParameterTree.SyncComboEventHandler(SyncComboEvent);
        }

        /// <summary>
        /// This is an event handler function for defineParameters1.ParameterAdded event.  
        /// Refresh parameters in ParameterTree (yellow box in the Parameter Definition tab).
        /// </summary>
        /// <param name="param">The parameter object defined in defineParameters1 control.</param>
        private void ParameterAdded(ReportParameter param)
        {
            parameterTree1.RefreshParameters();
        }

        /// <summary>
        /// This is an event handler function for defineParameters1.ParameterRemoved event.
        /// Refresh parameters in ParameterTree (yellow box in the Parameter Definition tab).
        /// </summary>
        /// <param name="param">The parameter object defined in defineParameters1 control.</param>
        private void ParameterRemoved(ReportParameter param)
        {
            parameterTree1.RefreshParameters();
        }

        /// <summary>
        /// This is an event handler function for parameterTree1.SyncComboEvent event.
        /// Synchronize combobox items in ParameterTree (yellow box in the Parameter Definition tab)
        /// and the list box in defineParameters1.
        /// </summary>
        /// <param name="index">The index value of the parameter which need to be synchronized.</param>
        private void SyncComboEvent(int index)
        {
            defineParameters1.SynchronizeItems(index);
        }

        /// <summary>
        /// This is an event handler function for the defineParameters1.SynTreeEvent.
        /// Synchronize items of defineParameters1 comboboxes in the yellow box in tab1
        /// and the list box in tab2.
        /// </summary>
        /// <param name="index">The index value of the parameter which need to be synchronized.</param>
        private void SyncTreeEvent(int index)
        {
            parameterTree1.SynchronizeItems(index);
        }

        /// <summary>
        /// Invokes the parameters pane size changed
        /// </summary>
        /// <param name="e">An EventArgs containing event data</param>
        protected override void OnSizeChanged(EventArgs e)
        {
            // Once a handle exists, the base handling (layout and SizeChanged subscribers) is
            // queued to run after the current message instead of during it. BeginInvoke needs a
            // window handle, so in the designer or before the handle is created the base call runs
            // at once.
            if (!DesignMode && IsHandleCreated)
                BeginInvoke((MethodInvoker)delegate
                {
                    base.OnSizeChanged(e);
                });
            else
                base.OnSizeChanged(e);
        }

        /// <summary>
        /// Button click handler for toggling the created parameters pane
        /// </summary>
        /// <param name="sender">An object containing the sender of the event, the toggle parameters pane button</param>
        /// <param name="e">An EventArgs containing event data</param>
        private void buttonCreatedParameters_Click(object sender, EventArgs e)
        {
            // Marks the splitter moves below as programmatic, so the SplitterMoved handler keeps
            // originalSpliterDistance at the user's last manual position rather than the collapsed
            // one.
            autoResize = true;
            if (createdParametersVisible)
            {
                prevSpliterDistance = splitContainer1.SplitterDistance;
                // Collapses Panel2 to a 25-pixel strip, splitter included. For example, a height
                // of 400 gives a distance of 375.
                this.splitContainer1.SplitterDistance = this.splitContainer1.Height - 25;
                this.buttonCreatedParameters.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.collapsed);
                createdParametersVisible = false;
                // One splitter position cannot collapse both sections. Collapsing this one leaves
                // the other at full size, so its flag and image are set back to expanded. At most
                // one section is ever collapsed.
                if (!parameterDefinitionVisible)
                {
                    titleButtonParamDefinition.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.expanded);
                    parameterDefinitionVisible = true;
                }
            }
            else
            {
                // Expanding returns to the last manual position, not to prevSpliterDistance.
                this.splitContainer1.SplitterDistance = originalSpliterDistance;
                this.buttonCreatedParameters.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.expanded);
                createdParametersVisible = true;
            }
            Refresh();
            autoResize = false;
        }

        /// <summary>
        /// Button click handler for toggling the parameter definition pane
        /// </summary>
        /// <param name="sender">An object containing the sender of the event, the toggle parameter definition button</param>
        /// <param name="e">An EventArgs containing event data</param>
        private void titleButtonParamDefinition_Click(object sender, EventArgs e)
        {
            autoResize = true;
            if (parameterDefinitionVisible)
            {
                prevSpliterDistance = splitContainer1.SplitterDistance;
                // Shrinks Panel1 to 23 pixels from the top edge.
                this.splitContainer1.SplitterDistance = 23;
                this.titleButtonParamDefinition.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.collapsed);
                parameterDefinitionVisible = false;
                // Same rule as the other toggle: once this section is collapsed, the other one is
                // marked expanded.
                if (!createdParametersVisible)
                {
                    buttonCreatedParameters.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.expanded);
                    createdParametersVisible = true;
                }
            }
            else
            {
                // Expanding returns to the last manual position, not to prevSpliterDistance.
                this.splitContainer1.SplitterDistance = originalSpliterDistance;
                this.titleButtonParamDefinition.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.expanded);
                parameterDefinitionVisible = true;
            }
            Refresh();
            autoResize = false;
        }

        /// <summary>
        /// Event handler for splitter moved in the parameter pane
        /// </summary>
        /// <param name="sender">An object containing the sender of the event, the splitter pane definition control</param>
        /// <param name="e">A SplitterEventArgs containing event data</param>
        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Only moves made while autoResize is clear are recorded. The collapse and expand
            // handlers set it around their own moves.
            if (!autoResize)
                originalSpliterDistance = splitContainer1.SplitterDistance;
        }

        /// <summary>
        /// This function will refresh the "Parameters" tab.  This tab has two sections;
        /// the top half is "Parameter Definition" and the other half is "Created Parameters".
        /// Refresh the contents of the each section by calling DefineParameters.DisplayParameters and
        /// ParameterTree.RefreshParameters functions. It will reset the values in the main
        /// parameter list so they are up-to-date.
        /// </summary>
        public void DisplayParameters()
        {
            defineParameters1.DisplayParameters();
            parameterTree1.RefreshParameters();
        }

        /// <summary>
        /// This function will select the valid item in the comboboxes in the tab1 in Papameter tab.
        /// </summary>
        /// <param name="loc">This is a location where the focus is on.</param>
        public void SetFocus(Location loc)
        {
            defineParameters1.SetFocus(loc);
        }

        /// <summary>
        /// This function sets the splitter focus to keep the Parameter Definition pane hidden.
        /// Set the splitContainer1.SplitterDistance property to zero which sets the distance from
        /// the left edge of the splitContainer1 to the splitter in pixels. 
        /// </summary>
        public void HideParameterDefinition()
        {
            // This leaves autoResize, both visibility flags and the title button images unchanged.
            prevSpliterDistance = splitContainer1.SplitterDistance;
            splitContainer1.SplitterDistance = 0;
        }

        /// <summary>
        /// This function will show the parameter definition window.  It will only be shown if it was shown before hiding.
        /// </summary>
        public void ShowParameterDefinitionWindow()
        {
            // Restores the value saved by the latest hide or collapse. Before either has happened,
            // it is the position captured in the constructor.
            splitContainer1.SplitterDistance = prevSpliterDistance;
        }

        /// <summary>
        /// Refresh the parameter combo through this.
        /// </summary>
        public void RefreshParameterCombo()
        {
            // The definition list is rebuilt before the tree, in the same order as
            // DisplayParameters.
            defineParameters1.PopulateParameterCombo(0);
            defineParameters1.EnableItems(true);
            parameterTree1.RefreshParameters();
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParameterPane));
            this.splitContainer1 = new SplitContainer();
            this.defineParameters1 = new DefineParameters();
            this.titleButtonParamDefinition = new TitleButton(this.components);
            this.parameterTree1 = new ParameterTree();
            this.buttonCreatedParameters = new TitleButton(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.Controls.Add(this.defineParameters1);
            this.splitContainer1.Panel1.Controls.Add(this.titleButtonParamDefinition);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.parameterTree1);
            this.splitContainer1.Panel2.Controls.Add(this.buttonCreatedParameters);
            this.splitContainer1.SplitterMoved += new SplitterEventHandler(this.splitContainer1_SplitterMoved);
            // 
            // defineParameters1
            // 
            resources.ApplyResources(this.defineParameters1, "defineParameters1");
            this.defineParameters1.Name = "defineParameters1";
            // 
            // titleButtonParamDefinition
            // 
            resources.ApplyResources(this.titleButtonParamDefinition, "titleButtonParamDefinition");
            this.titleButtonParamDefinition.Name = "titleButtonParamDefinition";
            this.titleButtonParamDefinition.UseVisualStyleBackColor = false;
            this.titleButtonParamDefinition.Click += new EventHandler(this.titleButtonParamDefinition_Click);
            // 
            // parameterTree1
            // 
            resources.ApplyResources(this.parameterTree1, "parameterTree1");
            this.parameterTree1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.parameterTree1.Name = "parameterTree1";
            // 
            // buttonCreatedParameters
            // 
            resources.ApplyResources(this.buttonCreatedParameters, "buttonCreatedParameters");
            this.buttonCreatedParameters.Name = "buttonCreatedParameters";
            this.buttonCreatedParameters.UseVisualStyleBackColor = false;
            this.buttonCreatedParameters.Click += new EventHandler(this.buttonCreatedParameters_Click);
            // 
            // ParameterPane
            // 
            this.Controls.Add(this.splitContainer1);
            this.Name = "ParameterPane";
            resources.ApplyResources(this, "$this");
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
