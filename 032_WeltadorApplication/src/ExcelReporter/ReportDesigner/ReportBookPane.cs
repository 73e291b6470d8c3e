/*
 * Hosts the book-level design panes in two stacked areas: filter criteria, where display fields
 * sit above the filter tabs and workbook slicer across splitContainer3, and a second area that
 * shows parameters, recent templates or options by collapsing nested split panels. Toolstrip
 * handlers call UpdateButtonCheckedState and UpdateControlVisibility together, so the checked
 * button matches the visible pane. The accordion and undock handlers move splitContainer3's
 * splitter and share originalSpliterDistance as the position to restore. While they do, autoResize
 * is set so the SplitterMoved handler does not record those moves. The other public methods
 * forward to child controls, and LoadDone pushes the book's criteria from the design template into
 * the filter tabs.
 */
using System;
using System.Windows.Forms;
using Weltador.Application.ExcelReporter.UIControls;
using Weltador.Application.ExcelReporter.CommonControls;
using Weltador.Application.ExcelReporter.ReportDesigner.Controls;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.Core.ContainerObjects;

namespace Weltador.Application.ExcelReporter.ReportDesigner
{
    public partial class ReportBookPane : UserControl
    {
        /// <summary>
        /// Created on the first validation, created again if it was disposed, and published to
        /// ReportController.ReportValidator.
        /// </summary>
        private ReportValidation reportValidator;
        /// <summary>
        /// Filled by DisableAllCallbacks in the validate click handler and passed back to
        /// ReenableCallbacks in loading_ValidationDone, so both handlers share it.
        /// </summary>
        private bool oldState;
        private SheetSlicer bookSlicer;
        /// <summary>
        /// Splitter position of splitContainer3 restored when a collapsed accordion section reopens
        /// or the undocked window closes; set by user drags and by undocking.
        /// </summary>
        private int originalSpliterDistance;
        private bool bookOptionVisible = true;
        private bool infoSourceVisible = true;
        /// <summary>
        /// True while the undocked information source window is open; blocks a second undock and
        /// the book options toggle.
        /// </summary>
        private bool inforSourcePaneDetached = false;
        /// <summary>
        /// Set around programmatic splitter changes so splitContainer3_SplitterMoved does not store
        /// them as the restore position.
        /// </summary>
        private bool autoResize = false;

        public ReportBookPane()
        {
            InitializeComponent();

            // Starts with no toolstrip button checked and the recent templates pane showing.
            this.UpdateButtonCheckedState(false, false);
            this.UpdateControlVisibility(false, false, true, false);

            mFilterCriteriaTabs.LovClicked += mFilterCriteriaTabs_LovClicked;

            // Gives the upper section 65% of the height; for example, a height of 400 gives 400 *
            // 65 / 100 = 260. Multiplying before dividing keeps integer precision.
            splitContainer3.SplitterDistance = ((splitContainer3.Height * 65) / 100);

            // Init BookSlicer
            bookSlicer = new SheetSlicer(Br.Core.Enumerations.SlicerMode.ReportBook);
            bookSlicer.Dock = DockStyle.Fill;
            bookSlicer.Location = new System.Drawing.Point(3, 3);
            bookSlicer.Margin = new Padding(0);
            bookSlicer.Name = "sheetSlicerForm";
            bookSlicer.TabIndex = 2;
            TabPage tb = null;
            // The slicer becomes a tab of the filter criteria tabs; the returned tab page is not
            // used.
            mFilterCriteriaTabs.AddTab("Workbook Slicer", bookSlicer, ref tb);

            // Records the initial 65% split as the first restore position.
            originalSpliterDistance = splitContainer3.SplitterDistance;
            buttonUndock.BackColor = ThemeManager.WELTADORPurple;
            this.buttonUndock.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.stable);
        }

        public void LoadFactMaps()
        {
            selectionViewDisplayFields.LoadFactMaps();
        }

        public void SetSelectedFactMap(string factMapId)
        {
            selectionViewDisplayFields.SetSelectedFactMap(factMapId);
        }

        public void LoadDisplayFields(ExcelReporter.MetaDataModel.IDataSourceFilter filter)
        {
            selectionViewDisplayFields.LoadDisplayFields(filter);
        }

        /// <summary>
        /// Records in ReportController that the list-of-values request came from the criteria
        /// report.
        /// </summary>
        private void mFilterCriteriaTabs_LovClicked()
        {
            ReportController.LovLocation.Type = LocationType.CriteriaReport;
        }

        public void SaveGui()
        {
            mFilterCriteriaTabs.SaveGui();
            bookSlicer.SaveGui();
        }

        public void SetFocus(Location loc)
        {
            // Switches to the pane matching the location type; any other type leaves the pane
            // unchanged.
            switch (loc.Type)
            {
                case LocationType.BookSlicers:
                case LocationType.CriteriaReport:
                    this.UpdateButtonCheckedState(true, false);
                    this.UpdateControlVisibility(true, false, false, false);
                    // Criteria locations select the first tab and pass the location down; book
                    // slicer locations only select tab index 2.
                    if (loc.Type == LocationType.CriteriaReport)
                    {
                        mFilterCriteriaTabs.TabControl.SelectedIndex = 0;
                        mFilterCriteriaTabs.SetFocus(loc);
                    }
                    else if (loc.Type == LocationType.BookSlicers)
                        mFilterCriteriaTabs.TabControl.SelectedIndex = 2;
                    break;
                // Parameter design locations show the parameters pane and let it take focus.
                case LocationType.StdParameterDesign:
                case LocationType.FncParameterDesign:
                    this.UpdateButtonCheckedState(false, true);
                    this.UpdateControlVisibility(false, true, false, false);
                    parameters1.SetFocus(loc);
                    break;
                default:
                    break;
            }
        }

        public bool ValidateForms()
        {
            return mFilterCriteriaTabs.ValidateForms();
        }

        public void ReplaceCriteriaItem(string item, bool isParameter)
        {
            mFilterCriteriaTabs.ReplaceCriteriaItem(item, isParameter);
        }

        public void AddParameterFilterCriteria(Br.Core.DesignModel.DesignElements.ReportParameter param)
        {
            mFilterCriteriaTabs.AddParameterFilterCriteria(param);
        }

        public void AddFilterCriteria(string field)
        {
            mFilterCriteriaTabs.AddFilterCriteria(field);
        }

        #region Button Events

        private void toolStripButtonParameters_Click(object sender, EventArgs e)
        {
            // Clicking a button that is already checked does nothing, so these buttons act like
            // radio items.
            if (!toolStripButtonParameters.Checked)
            {
                this.UpdateButtonCheckedState(false, true);
                this.UpdateControlVisibility(false, true, false, false);
                // The section shows the book's parameters, and its definition's New, when opened.
                parameters1.DisplayParameters();
            }
        }

        private void toolStripButtonFilterCriteria_Click(object sender, EventArgs e)
        {
            if (!toolStripButtonFilterCriteria.Checked)
            {
                this.UpdateButtonCheckedState(true, false);
                this.UpdateControlVisibility(true, false, false, false);
            }
        }

        /// <summary>
        /// Once the handle exists outside design mode, base processing is posted with BeginInvoke
        /// and runs after the current message instead of inline. BeginInvoke needs a created
        /// handle, hence the check; otherwise it runs at once.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            if (!DesignMode && IsHandleCreated)
                BeginInvoke((MethodInvoker)(() => base.OnSizeChanged(e)));
            else
                base.OnSizeChanged(e);
        }

        /// <summary>
        /// Shows the options pane with neither toolstrip button checked, turns on all seven option
        /// sections, then refreshes them.
        /// </summary>
        private void toolStripButtonOptions_Click(object sender, EventArgs e)
        {
            this.UpdateButtonCheckedState(false, false);
            this.UpdateControlVisibility(false, false, false, true);
            options.UpdateControlVisibility(true, true, true, true, true, true, true);
            options.RefreshOptions();
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            DataAccessTypeSelector dataAccessSelector = new DataAccessTypeSelector();
            // Modal; the dialog's result is not read.
            dataAccessSelector.ShowDialog();
        }

        private void toolStripButtonValidateReport_Click(object sender, EventArgs e)
        {
            // Wraps the host application's window handle so the loading dialog is owned by that
            // window; ReleaseHandle afterwards detaches the wrapper without destroying the window.
            NativeWindow nativeWindow = new NativeWindow();
            nativeWindow.AssignHandle(new IntPtr(ReportController.Application.Hwnd));

            if (null == reportValidator || reportValidator.IsDisposed)
            {
                reportValidator = new ReportValidation();
                ReportController.ReportValidator = reportValidator;
            }

            // Callbacks stay off for the validation run and are switched back on in
            // loading_ValidationDone with the same oldState.
            ReportController.DisableAllCallbacks(ref oldState);

            FormLoading loading = new FormLoading();
            loading.ValidationDone += new ValidationDoneHandler(loading_ValidationDone);
            // Blocks until the loading form closes; it raises ValidationDone on the handler below.
            loading.ShowDialog(nativeWindow);

            nativeWindow.ReleaseHandle();
        }

        /// <summary>
        /// Shows the validator modeless, owned by the host window, only when it is not already
        /// visible, then restores the callback state. Relies on reportValidator having been set by
        /// the validate click handler.
        /// </summary>
        private void loading_ValidationDone()
        {
            NativeWindow nativeWindow = new NativeWindow();
            nativeWindow.AssignHandle(new IntPtr(ReportController.Application.Hwnd));

            if (!reportValidator.Visible)
                reportValidator.Show(nativeWindow);

            nativeWindow.ReleaseHandle();

            ReportController.ReenableCallbacks(oldState);
        }

        #endregion

        #region Accordion Buttons 

        private void titleButtonBookOptions_Click(object sender, EventArgs e)
        {
            // Ignored while inforSourcePaneDetached is set. The flag starts false, is set when the
            // sources are undocked and is cleared when the undocked window closes.
            if (inforSourcePaneDetached)
                return;

            autoResize = true;
            // Collapsing moves the splitter to height - 25, leaving a strip for the lower title
            // button; for example, 500 gives 475. If the information sources were collapsed, they
            // are marked expanded, since the splitter now shows them, so at most one section stays
            // collapsed.
            if (bookOptionVisible)
            {
                splitContainer3.SplitterDistance = splitContainer3.Height - 25;
                titleButtonBookOptions.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.collapsed);
                bookOptionVisible = false;

                if (!infoSourceVisible)
                {
                    titleButtonInformationSources.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.expanded);
                    infoSourceVisible = true;
                }
            }
            else
            {
                // Reopening restores the last remembered position.
                splitContainer3.SplitterDistance = originalSpliterDistance;
                titleButtonBookOptions.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.expanded);
                bookOptionVisible = true;
            }

            // autoResize is cleared only after the repaint, so splitter events raised by these
            // changes do not replace the restore position.
            this.Refresh();
            autoResize = false;
        }

        /// <summary>
        /// Only moves made while autoResize is clear, such as user drags, update the restore
        /// position.
        /// </summary>
        private void splitContainer3_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (!autoResize)
                originalSpliterDistance = splitContainer3.SplitterDistance;
        }

        private void titleButtonInformationSources_Click(object sender, EventArgs e)
        {
            // Mirrors the book options toggle, with a splitter of 25 leaving the upper title
            // strip. Unlike that handler, this one is not blocked while the pane is undocked.
            autoResize = true;
            if (infoSourceVisible)
            {
                splitContainer3.SplitterDistance = 25;
                titleButtonInformationSources.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.collapsed);
                infoSourceVisible = false;

                if (!bookOptionVisible)
                {
                    titleButtonBookOptions.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.expanded);
                    bookOptionVisible = true;
                }
            }
            else
            {
                splitContainer3.SplitterDistance = originalSpliterDistance;
                titleButtonInformationSources.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.expanded);
                infoSourceVisible = true;
            }

            this.Refresh();
            autoResize = false;
        }

        private void buttonUndock_Click(object sender, EventArgs e)
        {
            if (inforSourcePaneDetached)
                return;
            autoResize = true;
            InforSourceViewDialog frmDialog = new InforSourceViewDialog();
            frmDialog.FormClosed += new FormClosedEventHandler(selectionView_FormClosed);

            // Remembers the current split, then sets it to 0 to hide the upper section while its
            // content is shown in the separate modeless window owned by this control.
            originalSpliterDistance = splitContainer3.SplitterDistance;
            splitContainer3.SplitterDistance = 0;
            frmDialog.TopLevel = true;
            frmDialog.StartPosition = FormStartPosition.CenterScreen;
            frmDialog.Show(this);
            inforSourcePaneDetached = true;

            // Only the button image is set to expanded here; bookOptionVisible is left as it was.
            titleButtonBookOptions.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.expanded);
            autoResize = false;
        }

        /// <summary>
        /// Restores the split, marks both sections expanded and clears the detached flag.
        /// autoResize is not set, so SplitterMoved stores the restored distance again.
        /// </summary>
        private void selectionView_FormClosed(object sender, FormClosedEventArgs e)
        {
            splitContainer3.SplitterDistance = originalSpliterDistance;
            titleButtonInformationSources.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.expanded);
            infoSourceVisible = true;
            inforSourcePaneDetached = false;

            if (!bookOptionVisible)
            {
                titleButtonBookOptions.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.expanded);
                bookOptionVisible = true;
            }
        }

        #endregion

        public bool IsParameterPaneActive()
        {
            // The pane is judged active from the button's checked state, which
            // UpdateButtonCheckedState keeps in step with visibility.
            return this.toolStripButtonParameters.Checked;
        }

        public void RefreshParameterCombo()
        {
            parameters1.RefreshParameterCombo();
        }

        public void LoadDone()
        {
            // With data loaded, combines the book's report criterias through the
            // serializable-object factory, builds them, and passes both to the filter tabs.
            // Otherwise the tabs get nulls. The slicer info is refreshed in both cases.
            if (ReportController.IsDataLoaded())
            {
                Weltador.Application.Br.Core.DesignModel.Interfaces.ICombinedCriteria combinedCriteria = Br.Core.CoreUtil.CreateSerializableObject(typeof(Br.Core.DesignModel.Interfaces.ICombinedCriteria), null) as Br.Core.DesignModel.Interfaces.ICombinedCriteria;
                combinedCriteria.Add(BrDesignTemplate.Instance.ReportBook.ReportCriterias);
                combinedCriteria.Build(null);
                this.mFilterCriteriaTabs.SetCriterias(BrDesignTemplate.Instance.ReportBook.ReportCriterias, combinedCriteria);
                bookSlicer.SetBookSlicerInfo();
            }
            else
            {
                this.mFilterCriteriaTabs.SetCriterias(null, null);
                bookSlicer.SetBookSlicerInfo();
            }
        }

        public void DisplayParameters()
        {
            parameters1.DisplayParameters();
        }

        public void ShowLoginInfo()
        {
            recentTemplates1.SetDesignLoginInfo(ReportController.ConnectionDetails);
        }

        private void UpdateButtonCheckedState(bool filterCriteriaVisible, bool parametersCriteriaVisible)
        {
            toolStripButtonFilterCriteria.Checked = filterCriteriaVisible;
            toolStripButtonParameters.Checked = parametersCriteriaVisible;
        }

        private void UpdateControlVisibility(bool filterCriteriaVisible, bool parametersCriteriaVisible, bool recentTemplatesVisible, bool options)
        {
            // Flags are tested in priority order and the first true one wins; for example, (true,
            // true, false, false) shows only filter criteria. All false leaves every panel as it
            // was. The filter branch touches only splitContainer1, so the nested containers keep
            // their earlier state.
            if (filterCriteriaVisible)
            {
                splitContainer1.Panel1Collapsed = false;
                splitContainer1.Panel2Collapsed = true;
            }
            else if (parametersCriteriaVisible)
            {
                splitContainer1.Panel1Collapsed = true;
                splitContainer1.Panel2Collapsed = false;

                splitContainer2.Panel1Collapsed = false;
                splitContainer2.Panel2Collapsed = true;
            }
            else if (recentTemplatesVisible)
            {
                splitContainer1.Panel1Collapsed = true;
                splitContainer1.Panel2Collapsed = false;

                splitContainer2.Panel1Collapsed = true;
                splitContainer2.Panel2Collapsed = false;

                splitContainer4.Panel1Collapsed = false;
                splitContainer4.Panel2Collapsed = true;
            }
            else if (options)
            {
                splitContainer1.Panel1Collapsed = true;
                splitContainer1.Panel2Collapsed = false;

                splitContainer2.Panel1Collapsed = true;
                splitContainer2.Panel2Collapsed = false;

                splitContainer4.Panel1Collapsed = true;
                splitContainer4.Panel2Collapsed = false;
            }
        }
    }
}
