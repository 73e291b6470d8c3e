using System.Windows.Forms;

namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// This method exists for the sole purpose of making it possible to attacht custom attributes.
   /// </summary>
   public interface IElredorVirtualTreeHost
   {
      /// <summary>
      /// Creates the TreeNode that shows the item.
      /// </summary>
      TreeNode CreateNode(ElredorVirtualTreeItem item);
      /// <summary>
      /// Sets the node's image from the resource name given.
      /// </summary>
      void SetImageResource(TreeNode node, ElredorVirtualTreeItem item, string resoure);
      /// <summary>
      /// The image shown while the node is selected.
      /// </summary>
      void SetSelectedImageResource(TreeNode node, ElredorVirtualTreeItem item, string resource);
   }
}
