/*
 * Tree node for a data source, shown with image 13. When BrSystemTemplate.Instance.UsedFactMaps
 * holds a fact map under the source's Id, the constructor builds that fact map's subtree into the
 * given nodes collection; only that subtree is placed into nodes here.
 */
using System.Windows.Forms;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;

namespace Weltador.Application.ExcelReporter.MetaDataModel
{
    public class DataSourceTreeNode : MetaDataItemTreeNode
    {
        public DataSourceTreeNode(Weltador.Application.Br.Core.DesignModel.MetaDataModel.DataSource source, bool visibleOnly, IDataSourceFilter filter, System.Windows.Forms.TreeNodeCollection nodes)
            : base(source, visibleOnly, filter)
        {
            this.ImageIndex = 13;
            this.SelectedImageIndex = 13;

            if (BrSystemTemplate.Instance.UsedFactMaps.ContainsKey(source.Id))
            {
                new FactMapTreeNode(BrSystemTemplate.Instance.UsedFactMaps[source.Id], visibleOnly, filter, nodes);
            }
        }

        public void SetImage(bool expanded)
        {
            this.ImageIndex = 13;
            this.SelectedImageIndex = 13;
        }
    }
}
