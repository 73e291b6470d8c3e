/*
 * Event data for a virtual tree view: each class carries the ElredorVirtualTreeItem involved. The
 * cancel and label-edit classes also wrap the Windows Forms event args they came from. Their
 * Cancel and CancelEdit properties read and write that wrapped object, so a handler's choice
 * reaches the code that raised the base event.
 */
using System;
using System.Windows.Forms;
using LSInterfaces = Weltador.Elredor.Windows.Forms.Interfaces;
using System.ComponentModel;
using Weltador.Elredor.Explorer.Interfaces;

namespace Weltador.Elredor.ApplicationForms
{
   public class ElredorTreeNodeEventArgs : EventArgs
   {
      private ElredorVirtualTreeItem node;
      public ElredorTreeNodeEventArgs(ElredorVirtualTreeItem node)
      {
         this.node = node;
      }

      public ElredorVirtualTreeItem Node
      {
         get { return node; }
      }
   }

   public class ElredorTreeNodeCancelEventArgs : EventArgs
   {
      private ElredorVirtualTreeItem node;
      private CancelEventArgs baseEventArgs;
      public ElredorTreeNodeCancelEventArgs(ElredorVirtualTreeItem node, CancelEventArgs baseEventArgs)
      {
         this.node = node;
         this.baseEventArgs = baseEventArgs;
      }

      public ElredorVirtualTreeItem Node
      {
         get { return node; }
      }
      /// <summary>
      /// Writes through to the wrapped CancelEventArgs. A null baseEventArgs throws on the first
      /// access.
      /// </summary>
      public bool Cancel
      {
         get { return baseEventArgs.Cancel; }
         set { baseEventArgs.Cancel = value; }
      }
   }

   public class ElredorTreeNodeLabelEditEventArgs : EventArgs
   {
      private ElredorVirtualTreeItem treeItem;
      private NodeLabelEditEventArgs baseEventArgs;

      public ElredorTreeNodeLabelEditEventArgs(ElredorVirtualTreeItem treeItem, NodeLabelEditEventArgs baseEventArgs)
      {
         this.treeItem = treeItem;
         this.baseEventArgs = baseEventArgs;
      }

      public ElredorVirtualTreeItem TreeItem
      {
         get { return treeItem; }
      }

      /// <summary>
      /// Setting this changes the wrapped NodeLabelEditEventArgs, which decides whether the edited
      /// label is kept.
      /// </summary>
      public bool CancelEdit
      {
         get { return baseEventArgs.CancelEdit; }
         set { baseEventArgs.CancelEdit = value; }
      }

      /// <summary>
      /// Read-only pass-through; Windows Forms gives a null label when the user cancels the edit.
      /// </summary>
      public string Label
      {
         get { return baseEventArgs.Label; }
      }
   }
}
