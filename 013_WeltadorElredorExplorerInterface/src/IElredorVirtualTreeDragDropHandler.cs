/*
 * Drag and drop callbacks for moving one virtual tree item onto another, each given both items and
 * the raw drag arguments.
 */
using System.Windows.Forms;

namespace Weltador.Elredor.Explorer.Interfaces
{
   public interface IElredorVirtualTreeDragDropHandler
   {
      void DragDrop(ElredorVirtualTreeItem dragItem, ElredorVirtualTreeItem targetItem, object sender, DragEventArgs e);
      void DragOver(ElredorVirtualTreeItem dragItem, ElredorVirtualTreeItem targetItem, object sender, DragEventArgs e);
   }
}
