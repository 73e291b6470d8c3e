using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.ExcelReporter.Properties;
using Weltador.Application.ExcelReporter.ReportDesigner;

namespace Weltador.Application.ExcelReporter.CommonControls
{
    /// <summary>
    /// The designer's "Access Type" dialog: for each information source (fact map) used in the
    /// report it shows whether its data is read on-line or from the data mart, and lets the
    /// designer change it, one by one or for all at once. The choice is offered only where the
    /// fact map enables both. OK stores the changes and marks the panes for a redraw.
    /// </summary>
    public partial class DataAccessTypeSelector : Form
    {
        /// <summary>
        /// Display text of each source type, keyed by the enum name stored in the fact map.
        /// </summary>
        private readonly Dictionary<string, string> typeTexts = new Dictionary<string, string>();

        public DataAccessTypeSelector()
        {
            InitializeComponent();
            typeTexts.Add(EnabledSourceType.OnLine.ToString(), Resources.MSGSOURCETYPEONLINE ?? EnabledSourceType.OnLine.ToString());
            typeTexts.Add(EnabledSourceType.DataMart.ToString(), Resources.MSGSOURCETYPEDATAMART ?? EnabledSourceType.DataMart.ToString());
            comboBoxAll.Items.AddRange(typeTexts.Values.ToArray());
            FillGrid();
        }

        /// <summary>
        /// The types a fact map can be read with: both when it enables all (or states nothing),
        /// otherwise only the enabled one.
        /// </summary>
        private List<string> AllowedTypes(FactMap factMap)
        {
            if (typeTexts.ContainsKey(factMap.EnabledSourceType ?? string.Empty))
            {
                return new List<string> { factMap.EnabledSourceType };
            }
            return typeTexts.Keys.ToList();
        }

        private void FillGrid()
        {
            dataGridViewFactMaps.Rows.Clear();
            foreach (FactMap factMap in BrSystemTemplate.Instance.UsedFactMaps.Values.OrderBy(f => f.ItemName))
            {
                List<string> allowed = AllowedTypes(factMap);
                int rowIndex = dataGridViewFactMaps.Rows.Add();
                DataGridViewRow row = dataGridViewFactMaps.Rows[rowIndex];
                row.Tag = factMap;
                row.Cells[0].Value = factMap.ItemName;

                DataGridViewComboBoxCell typeCell = (DataGridViewComboBoxCell)row.Cells[1];
                foreach (string type in allowed)
                {
                    typeCell.Items.Add(typeTexts[type]);
                }
                string current = allowed.Contains(factMap.SelectedSourceType ?? string.Empty) ? factMap.SelectedSourceType : allowed[0];
                typeCell.Value = typeTexts[current];
                typeCell.ReadOnly = allowed.Count == 1;
            }
        }

        private string TypeOfText(object text)
        {
            foreach (KeyValuePair<string, string> entry in typeTexts)
            {
                if (entry.Value.Equals(text))
                    return entry.Key;
            }
            return null;
        }

        /// <summary>
        /// Writes the chosen types to the fact maps. When all fact maps end up with one type, the
        /// report book takes it too and the ribbon shows it. Returns whether anything changed.
        /// </summary>
        private bool SaveTypes()
        {
            bool changed = false;
            HashSet<string> usedTypes = new HashSet<string>();
            foreach (DataGridViewRow row in dataGridViewFactMaps.Rows)
            {
                FactMap factMap = (FactMap)row.Tag;
                string type = TypeOfText(row.Cells[1].Value);
                if (type == null)
                    continue;
                usedTypes.Add(type);
                if (factMap.SelectedSourceType != type)
                {
                    factMap.SelectedSourceType = type;
                    changed = true;
                }
            }

            if (usedTypes.Count == 1)
            {
                string type = usedTypes.First();
                if (BrDesignTemplate.Instance.ReportBook.SelectedSourceType != type)
                {
                    BrDesignTemplate.Instance.ReportBook.SelectedSourceType = type;
                    changed = true;
                }
                BARibbonUtility.SetDataAccessType(typeTexts[type]);
            }

            if (changed)
            {
                ReportController.SourceTypeChangedGrid = true;
                ReportController.SourceTypeChangedSheet = true;
                ReportController.SourceTypeChangedPivot = true;
            }
            return changed;
        }

        private void comboBoxAll_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Sets every fact map that can take the chosen type.
            string text = comboBoxAll.SelectedItem as string;
            if (text == null)
                return;
            foreach (DataGridViewRow row in dataGridViewFactMaps.Rows)
            {
                DataGridViewComboBoxCell typeCell = (DataGridViewComboBoxCell)row.Cells[1];
                if (typeCell.Items.Contains(text))
                {
                    typeCell.Value = text;
                }
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            dataGridViewFactMaps.EndEdit();
            SaveTypes();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
