using System.Collections.Generic;
using System.Windows.Forms;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;

namespace Weltador.Application.ExcelReporter.EndUserPane
{
    /// <summary>
    /// Lists the information sources the last run read, each with the source type (on-line or
    /// data mart) the server took its values from.
    /// </summary>
    public partial class UsedInformationSources : UserControl
    {
        public UsedInformationSources()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the list from the source types the last run recorded (empty before a run).
        /// </summary>
        public void LoadSourceTypes()
        {
            listViewSources.BeginUpdate();
            listViewSources.Items.Clear();
            foreach (KeyValuePair<string, string> usedSourceType in BrSystemTemplate.Instance.UsedSourceTypes)
            {
                MetaDataItem source = BrSystemTemplate.Instance.GetMetaDataItem(usedSourceType.Key);
                string sourceName = source == null || string.IsNullOrEmpty(source.ItemName) ? usedSourceType.Key : source.ItemName;
                listViewSources.Items.Add(new ListViewItem(new[] { sourceName, usedSourceType.Value }));
            }
            listViewSources.EndUpdate();
        }
    }
}
