using System;
using System.Linq;
using System.Windows.Forms;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.ExcelReporter.Properties;

namespace Weltador.Application.ExcelReporter.CommonControls
{
    /// <summary>
    /// The report user's view of the "Access Type": for each information source (fact map) used in
    /// the report, whether its data is read on-line or from the data mart. Only the designer
    /// changes it (DataAccessTypeSelector), so this view is read-only.
    /// </summary>
    public partial class UsedDataAccessTypes : Form
    {
        public UsedDataAccessTypes()
        {
            InitializeComponent();
            FillGrid();
        }

        private static string TypeText(string type)
        {
            if (type == EnabledSourceType.OnLine.ToString())
                return Resources.MSGSOURCETYPEONLINE ?? type;
            if (type == EnabledSourceType.DataMart.ToString())
                return Resources.MSGSOURCETYPEDATAMART ?? type;
            return type;
        }

        private void FillGrid()
        {
            dataGridViewFactMaps.Rows.Clear();
            foreach (FactMap factMap in BrSystemTemplate.Instance.UsedFactMaps.Values.OrderBy(f => f.ItemName))
            {
                // A fact map without its own choice is read as the report book says.
                string type = string.IsNullOrEmpty(factMap.SelectedSourceType) ? BrDesignTemplate.Instance.ReportBook.SelectedSourceType : factMap.SelectedSourceType;
                dataGridViewFactMaps.Rows.Add(factMap.ItemName, TypeText(type));
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
