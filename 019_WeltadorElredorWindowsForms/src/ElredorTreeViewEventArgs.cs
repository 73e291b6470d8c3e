/*
 * Event data holding only the ElredorTreeNode an ElredorTreeView event is about, fixed at
 * construction and read-only afterwards.
 */
using System;
using Weltador.Elredor.Windows.Forms; 
namespace Weltador.Elredor.Windows.Forms
{
   /// <summary>
   /// Summary description for ElredorTreeViewEventArgs.
   /// </summary>
   public class ElredorTreeViewEventArgs : EventArgs
   {
      private ElredorTreeNode node;

      public ElredorTreeViewEventArgs (ElredorTreeNode node)
      {
         this.node = node;
      }

      public ElredorTreeNode Node {
         get {return node;}
      }

   }
}
