#region System namespaces
using System.Windows.Forms;
#endregion

namespace Weltador.Application.ExcelReporter.ReportDesigner.Controls
{
    /// <summary>
    /// Implementation of folder node for selection view
    /// </summary>
    internal class FolderNode : TreeNode
    {
        public FolderNode()
        {
            // Uses image 0 when unselected and image 1 when selected, both from the tree's image
            // list.
            ImageIndex = 0;
            SelectedImageIndex = 1;
        }
    }
}
