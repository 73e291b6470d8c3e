using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.ExcelReporter.MetaDataModel;

namespace Weltador.Application.ExcelReporter.CommonControls
{
    /// <summary>
    /// The information-source tree of the design panes: a button that chooses the used fact maps
    /// (SelectFactMaps), a list of them and, below it, the tree of the chosen one (or of all), built
    /// from the MetaDataModel tree nodes through a filter.
    /// </summary>
    public class SelectionViewDisplayFields : UserControl
    {
        private readonly ComboBox comboBoxFactMaps = new ComboBox();
        private readonly Button buttonSelectFactMaps = new Button();
        private readonly TreeView treeView = new TreeView();
        private IDataSourceFilter filter;
        private string selectedFactMap;

        public SelectionViewDisplayFields()
        {
            comboBoxFactMaps.Dock = DockStyle.Top;
            comboBoxFactMaps.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxFactMaps.SelectedIndexChanged += (s, e) =>
            {
                var id = comboBoxFactMaps.SelectedItem as string;
                if (id != selectedFactMap) { selectedFactMap = id; ReDrawFactMap(true); }
            };
            treeView.Dock = DockStyle.Fill;
            treeView.HideSelection = false;
            buttonSelectFactMaps.Dock = DockStyle.Top;
            buttonSelectFactMaps.Text = "Select Information Sources...";
            buttonSelectFactMaps.Click += (s, e) =>
            {
                using (var dialog = new SelectFactMaps())
                    if (dialog.ShowDialog(this) == DialogResult.OK) LoadFactMaps();
            };
            Controls.Add(treeView);
            Controls.Add(comboBoxFactMaps);
            Controls.Add(buttonSelectFactMaps);
        }

        /// <summary>Keeps the fact maps as they are: the button that chooses them is disabled.</summary>
        public void DisableSelectFactMapButton()
        {
            buttonSelectFactMaps.Enabled = false;
        }

        public TreeView TreeViewDisplayFields { get { return treeView; } }

        /// <summary>Fills the fact-map list from the fact maps the report uses and redraws the tree.</summary>
        public void LoadFactMaps()
        {
            comboBoxFactMaps.Items.Clear();
            foreach (string id in BrSystemTemplate.Instance.UsedFactMaps.Keys.OrderBy(k => k))
                comboBoxFactMaps.Items.Add(id);
            if (selectedFactMap == null || !BrSystemTemplate.Instance.UsedFactMaps.ContainsKey(selectedFactMap))
                selectedFactMap = comboBoxFactMaps.Items.Count > 0 ? (string)comboBoxFactMaps.Items[0] : null;
            if (selectedFactMap != null) comboBoxFactMaps.SelectedItem = selectedFactMap;
            ReDrawFactMap(true);
        }

        public void LoadDisplayFields(IDataSourceFilter filter)
        {
            this.filter = filter;
            LoadFactMaps();
        }

        public void SetSelectedFactMap(string factMapId)
        {
            if (factMapId == null || !BrSystemTemplate.Instance.UsedFactMaps.ContainsKey(factMapId)) return;
            selectedFactMap = factMapId;
            comboBoxFactMaps.SelectedItem = factMapId;
            ReDrawFactMap(true);
        }

        /// <summary>Rebuilds the tree of the chosen fact map when something changed.</summary>
        public void ReDrawFactMap(bool changed)
        {
            if (!changed) return;
            treeView.BeginUpdate();
            treeView.Nodes.Clear();
            FactMap factMap;
            if (selectedFactMap != null && BrSystemTemplate.Instance.UsedFactMaps.TryGetValue(selectedFactMap, out factMap))
                new FactMapTreeNode(factMap, true, filter ?? new DataSourceFilterCopyAll(), treeView.Nodes);
            treeView.EndUpdate();
        }
    }
}
