/*
 * Tests report parameters end to end against one shared report context that the constructor
 * rebuilds before each test. Each test puts its parameters into the ParameterUtil that the
 * constructor registered with BrExecutionContext. It then drives a dialog, view or pane through
 * its named controls, using Find to locate them and Click to press them. Finally it checks the
 * values that land in BrExecutionTemplate.Instance.ParamInputs or in the criteria. The last test
 * calls ParameterController's static checks directly.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.Interfaces.ConstructorArgs;
using Weltador.Application.ExcelReporter.CommonControls;
using Weltador.Application.ExcelReporter.ReportDesigner;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace Weltador.Tests.Part015
{
    /// <summary>
    /// Report parameters: the parameters dialog of a run, the parameter definition pane, the
    /// criteria tabs of the designer panes and the checks of parameter values.
    /// </summary>
    public class ParametersTests
    {
        /// <summary>
        /// Registered as the context's parameter utility, so the dialogs and panes read the
        /// parameters added here.
        /// </summary>
        private readonly ParameterUtil parameters = new ParameterUtil();

        /// <summary>
        /// xUnit builds a new instance for each test, so this setup runs again before every test.
        /// </summary>
        public ParametersTests()
        {
            // The report context of an open workbook, as ReportLoaderOperations.InitContext sets it up.
            var excel = new Excel.Application();
            // Gives ReportController.Application a workbook to work on.
            excel.Workbooks.Add();
            ReportController.Application = excel;
            // Clears factories and context objects left by an earlier test before registering new
            // ones.
            BrExecutionContext.RemoveAllFactories();
            BrExecutionContext.RemoveContextObjects();
            BrExecutionContext.SetFactory(typeof(Weltador.Application.Br.Core.Interfaces.IExcelFactory), new Weltador.Application.ExcelReporter.ExcelFactory(), false);
            BrExecutionContext.SetParameterUtil(parameters);
            // Rendering and generation dependencies are loaded before InitContext, which looks the
            // factories up.
            Weltador.Application.Br.Rendering.RenderingDependencyLoader.Init();
            // The design model's factories (001) must be loaded for the context to find them.
            System.GC.KeepAlive(typeof(Weltador.Application.Br.Generation.ExecutionContextInitiator));
            BrExecutionContext.InitContext();
            // ParamInputs sits on a static instance, so values from an earlier test would
            // otherwise leak into this one.
            BrExecutionTemplate.Instance.ParamInputs.Clear();
        }

        /// <summary>
        /// Control has no public PerformClick, so this calls the protected OnClick, which raises
        /// the Click handlers the same way a real click does.
        /// </summary>
        internal static void Click(Control control)
        {
            // What a user's click does.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(control, new object[] { System.EventArgs.Empty });
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all nested controls. Single throws unless exactly one control has the name,
            // and the cast throws if that control is of another type.
            return (T)parent.Controls.Find(name, true).Single();
        }

        [Fact]
        public void ParametersDialogStoresTheEnteredValuesOnOk()
        {
            // An empty default leaves YEAR blank until the test types a value into the grid.
            parameters.AllParameters.Add(new ReportParameter(1) { ParameterName = "YEAR", PromptText = "Year", ParameterType = ReportParameterType.NumberConstant, DefaultValue = "", Used = true });
            parameters.AllParameters.Add(new ReportParameter(2) { ParameterName = "DAY", PromptText = "Day", ParameterType = ReportParameterType.DateConstant, DefaultValue = "2024-01-31", Used = true });
            // HIDDEN is Visible = false and not marked Used, and the grid check below shows that
            // it gets no row.
            parameters.AllParameters.Add(new ReportParameter(3) { ParameterName = "HIDDEN", ParameterType = ReportParameterType.NumberConstant, DefaultValue = "1", Visible = false });
            parameters.AllParameters.Add(new ReportParameter(4) { ParameterName = "SITE", PromptText = "Site", ParameterType = ReportParameterType.StringConstant, Used = true });

            using (var dialog = new ParameterValues())
            {
                dialog.Show();
                var grid = Find<DataGridView>(dialog, "dataGridView1");
                // Column 0 holds the prompt texts in the order the parameters were added, with
                // HIDDEN skipped.
                Assert.Equal(new object[] { "Year", "Day", "Site" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value).ToArray());
                // Rows 0 and 2 are YEAR and SITE. DAY's row is left at its default.
                grid.Rows[0].Cells[1].Value = "2024";
                grid.Rows[2].Cells[1].Value = "North 1";

                Click(Find<Button>(dialog, "buttonOk"));

                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Equal("2024", BrExecutionTemplate.Instance.ParamInputs["YEAR"].Value);
                // The untouched default "2024-01-31" is stored in date-time form.
                Assert.Equal("2024-01-31 00:00:00", BrExecutionTemplate.Instance.ParamInputs["DAY"].Value);
                Assert.Equal("North 1", BrExecutionTemplate.Instance.ParamInputs["SITE"].Value);
                // The dialog's own list starts with YEAR, matching the first grid row.
                Assert.Equal("2024", dialog.ParamInputs[0].Value);
            }
        }

        [Fact]
        public void ParametersDialogTakesAContextVariableForAnAliasDimension()
        {
            // The parameter names the alias; the loaded dimension item is the one connected to it.
            parameters.ContextVariables["MY_REGION"] = new ContextSubVariable { Name = "MY_REGION", ElredorDataType = "STRING" };
            // The dimension item REGION-like "AREA.NAME" is connected to AREA.ALIAS, which is the
            // id the parameter names.
            BrSystemTemplate.Instance.AddMetaDataItem(new DimensionItem("Area", "AREA.NAME", Datatype.TypeString) { ConnectedStructureItem = "AREA.ALIAS" });
            parameters.AllParameters.Add(new ReportParameter(1) { ParameterName = "AREA", PromptText = "Area", ParameterType = ReportParameterType.DimensionItem, DimensionItemId = "AREA.ALIAS", Used = true });

            using (var dialog = new ParameterValues())
            {
                dialog.Show();
                // A context variable is entered as its name between '#' signs.
                Find<DataGridView>(dialog, "dataGridView1").Rows[0].Cells[1].Value = "#MY_REGION#";
                Click(Find<Button>(dialog, "buttonOk"));
                // It is stored as typed, without being resolved to a value.
                Assert.Equal("#MY_REGION#", BrExecutionTemplate.Instance.ParamInputs["AREA"].Value);
            }
        }

        [Fact]
        public void ParameterViewListsADateConstantHoldingAContextVariable()
        {
            parameters.AllParameters.Add(new ReportParameter(1) { ParameterName = "DAY", PromptText = "Day", ParameterType = ReportParameterType.DateConstant, Used = true });
            // The value is put straight into ParamInputs, so the view lists it without the dialog
            // running first.
            BrExecutionTemplate.Instance.ParamInputs.Add("DAY", new ReportParameterValue { Name = "DAY", Value = "#TODAY#" });

            using (var view = new Weltador.Application.ExcelReporter.EndUserPane.ParameterView())
            {
                view.LoadParameters();
                // Exactly one item is listed, and it carries the prompt text.
                Assert.Equal("Day", Find<ListView>(view, "listView1").Items.Cast<ListViewItem>().Single().Text);
            }
        }


        [Fact]
        public void MultiValueNumberConstantKeepsEachOfItsValues()
        {
            parameters.AllParameters.Add(new ReportParameter(1) { ParameterName = "QTY", PromptText = "Quantities", ParameterType = ReportParameterType.NumberConstant, MultiValue = true, DefaultValue = "", Used = true });
            // Built with the culture's list separator, as a user would type it. For example, "1,2"
            // under a culture whose separator is a comma.
            string values = "1" + System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator + "2";

            using (var dialog = new ParameterValues())
            {
                dialog.Show();
                Find<DataGridView>(dialog, "dataGridView1").Rows[0].Cells[1].Value = values;
                Click(Find<Button>(dialog, "buttonOk"));
                // Whatever separator was typed, the stored value joins the values with ';'.
                Assert.Equal("1;2", BrExecutionTemplate.Instance.ParamInputs["QTY"].Value);
            }
            using (var view = new Weltador.Application.ExcelReporter.EndUserPane.ParameterView())
            {
                view.LoadParameters();
                // The view turns the stored "1;2" back into the culture's separator, giving the
                // text that was typed.
                Assert.Equal(values, Find<ListView>(view, "listView1").Items[0].SubItems[1].Text);
            }
        }

        [Fact]
        public void ParameterViewListsEachDateOfAMultiValueDateConstant()
        {
            parameters.AllParameters.Add(new ReportParameter(1) { ParameterName = "DAYS", PromptText = "Days", ParameterType = ReportParameterType.DateConstant, MultiValue = true, Used = true });
            // This is the stored form: dates as "yyyy-MM-dd HH:mm:ss" joined by ';'.
            BrExecutionTemplate.Instance.ParamInputs.Add("DAYS", new ReportParameterValue { Name = "DAYS", Value = "2024-01-31 00:00:00;2024-02-29 00:00:00" });

            using (var view = new Weltador.Application.ExcelReporter.EndUserPane.ParameterView())
            {
                view.LoadParameters();
                string separator = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;
                // Adding a DateTime to a string formats it with the current culture. So each
                // stored date is shown in culture format, joined by the culture's list separator.
                Assert.Equal(new System.DateTime(2024, 1, 31) + separator + new System.DateTime(2024, 2, 29), Find<ListView>(view, "listView1").Items[0].SubItems[1].Text);
            }
        }

        [Fact]
        public void ParametersDialogDisablesTheValueListOfAReadOnlyParameter()
        {
            // Editable = false is the only thing that sets this parameter apart.
            parameters.AllParameters.Add(new ReportParameter(1) { ParameterName = "FIXED", PromptText = "Fixed", ParameterType = ReportParameterType.NumberConstant, DefaultValue = "5", Editable = false });

            // The dialog is never shown, so the grid rows must already exist once it is
            // constructed.
            using (var dialog = new ParameterValues())
            {
                // Column 2 of the parameter's row is the cell that opens the value list.
                var cell = Find<DataGridView>(dialog, "dataGridView1").Rows[0].Cells[2];
                Assert.False(((DataGridViewDisableButtonCell)cell).Enabled);
                Assert.True(cell.ReadOnly);
            }
        }

        [Fact]
        public void DefinitionPaneCreatesAndRemovesAStandardParameter()
        {
            // An existing parameter is added so the new one is numbered after it.
            parameters.AllParameters.Add(new ReportParameter(1) { ParameterName = "FIRST", PromptText = "First", ParameterType = ReportParameterType.StringConstant });
            using (var form = new Form())
            {
                var pane = new DefineParameters();
                var tree = new ParameterTree();
                form.Controls.Add(pane);
                form.Controls.Add(tree);
                form.Show();
                ReportParameter added = null;
                // Records the parameter the pane raises and refreshes the tree, so the tree check
                // below can see it.
                pane.ParameterAdded += p => { added = p; tree.RefreshParameters(); };
                pane.DisplayParameters();

                Click(Find<Button>(pane, "buttonNew"));
                Find<TextBox>(pane, "textBoxName").Text = "YEAR";
                Find<TextBox>(pane, "textBoxPrompt").Text = "Year";
                Find<ComboBox>(pane, "comboBoxType").SelectedIndex = 2; // number constant
                Find<TextBox>(pane, "textBoxDefault").Text = "2024";
                Click(Find<Button>(pane, "buttonSave"));

                // The parameter raised by the event is the same object the ParameterUtil now
                // holds.
                Assert.Same(added, parameters.GetParameterByName("YEAR"));
                Assert.Equal(ReportParameterType.NumberConstant, added.ParameterType);
                // The data type follows from the chosen parameter type.
                Assert.Equal(Datatype.TypeNumber, added.DataType);
                Assert.Equal(ReportPatameterState.Saved, added.ParameterState);
                // Its display order is 2 because FIRST was already present.
                Assert.Equal(2, added.DisplayOrder);
                // The tree's first node lists both parameters by prompt text, in display order.
                Assert.Equal(new[] { "First", "Year" }, Find<TreeView>(tree, "treeViewParameters").Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());

                // The unused first parameter is removed.
                Find<ComboBox>(pane, "comboBoxParameters").SelectedIndex = 0;
                // FIRST is not marked Used, so it can be removed.
                Click(Find<Button>(pane, "buttonRemove"));
                Assert.Null(parameters.GetParameterByName("FIRST"));
                // The pane's list afterwards holds only the name of the remaining parameter.
                Assert.Equal(new object[] { "YEAR" }, Find<ComboBox>(pane, "comboBoxParameters").Items.Cast<object>().ToArray());
            }
        }

        [Fact]
        public void CriteriaTabsWriteTheEditedRowsBackToTheCriteria()
        {
            // Empty criteria with no constructor arguments, to which one COMPANY row is added.
            var criterias = (ICriterias)CoreUtil.CreateSerializableObject(typeof(ICriterias), null);
            criterias.Rows.Add((ICriteriaRow)CoreUtil.CreateSerializableObject(typeof(ICriteriaRow), new CriteriaRowConstructorArgs("COMPANY", "= '10'")));
            using (var form = new Form())
            {
                var tabs = new FilterCriteriaTabs();
                form.Controls.Add(tabs);
                form.Show();
                TabPage page = null;
                tabs.AddTab("Slicer", new Panel(), ref page);
                // Index 2 places the new page after the two pages the control already holds.
                Assert.Equal(2, tabs.TabControl.TabPages.IndexOf(page));

                // The tabs edit this criteria object, and SaveGui writes back into it.
                tabs.SetCriterias(criterias, null);
                // Adds row 1 for ACCOUNT after COMPANY's row 0, with no condition yet.
                tabs.AddFilterCriteria("ACCOUNT");
                // The user types the condition into the new row.
                var grid = (DataGridView)tabs.Controls.Find("dataGridViewCriteria", true).Single();
                grid.EndEdit();
                // Column 1 holds the condition text.
                grid.Rows[1].Cells[1].Value = "= &YEAR";
                tabs.SaveGui();
                // Each row is field name plus raw value, so both the untouched row and the edited
                // row are written back.
                Assert.Equal(new[] { "COMPANY = '10'", "ACCOUNT = &YEAR" }, criterias.Rows.Select(r => r.RawFieldName + " " + r.RawValue).ToArray());

                // For a dimension-item parameter, the field comes from DimensionItemId and the
                // value refers to the parameter by '&' plus its name.
                tabs.AddParameterFilterCriteria(new ReportParameter(1) { ParameterName = "PERIOD", ParameterType = ReportParameterType.DimensionItem, DimensionItemId = "PERIOD_ID" });
                Assert.Equal("PERIOD_ID", criterias.Rows[2].RawFieldName);
                // Trimmed because only the text of the condition is being checked.
                Assert.Equal("= &PERIOD", criterias.Rows[2].RawValue.Trim());
                Assert.False(tabs.IsCriteriaEmpty);
            }
        }

        [Fact]
        public void ParameterValuesMustNameKnownVariablesOfTheRightType()
        {
            // TODAY is declared as a DATE, so only date checks may accept it.
            parameters.ContextVariables["TODAY"] = new ContextSubVariable { Name = "TODAY", ElredorDataType = "DATE" };
            parameters.GlobalParameters["COMPANY"] = new GlobalParameter("COMPANY", "Company", "STRING", "10");
            // The function's default holds "&YEAR" among its '!^!'-separated parts, which is what
            // the reference check searches.
            parameters.AllParameters.Add(new ReportParameter { ParameterName = "F", ParameterType = ReportParameterType.SimpleFunction, DefaultValue = "FN!^!5!^!&YEAR" });

            Assert.True(ParameterController.ValidCsVariable("#TODAY#", Datatype.TypeDate));
            // A known variable of the wrong type is rejected.
            Assert.False(ParameterController.ValidCsVariable("#TODAY#", Datatype.TypeNumber));
            Assert.False(ParameterController.ValidCsVariable("#UNKNOWN#", Datatype.TypeDate));
            // A lone '#' names no variable.
            Assert.False(ParameterController.ValidCsVariable("#", Datatype.TypeString));
            // A global parameter is written with an '@' prefix and must match its declared STRING
            // type.
            Assert.True(ParameterController.ValidGlobalParameter("@COMPANY", Datatype.TypeString));
            Assert.False(ParameterController.ValidGlobalParameter("@COMPANY", Datatype.TypeDate));
            Assert.True(ParameterController.ParameterReferencedInFunctionParameter("YEAR"));
            // "YEA" is only a prefix of the referenced YEAR, and it is not counted as a reference.
            Assert.False(ParameterController.ParameterReferencedInFunctionParameter("YEA"));

            // Both are passed by reference and set by the name check.
            int position = -1;
            string message = null;
            Assert.True(ParameterController.ValidateParameterName("_year.2", ref position, ref message));
            // '-' is not allowed in a name, while '_' and '.' are.
            Assert.False(ParameterController.ValidateParameterName("year-2", ref position, ref message));
            // The position is the zero-based index of the offending character: y0 e1 a2 r3 '-'4.
            Assert.Equal(4, position);
        }
    }
}
