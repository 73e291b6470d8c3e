/*
 * Event data naming the ElredorTreeNode an ElredorTreeView event concerns, plus a Cancel flag
 * handlers can set to veto the action.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Weltador.Elredor.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms
{
   /// <summary>
   /// Summary description for ElredorTreeViewCancelEventArgs.
   /// </summary>
   public class ElredorTreeViewCancelEventArgs : EventArgs
   {
      private ElredorTreeNode node;
      private bool cancel;

      public ElredorTreeViewCancelEventArgs (ElredorTreeNode node)
      {
         this.node = node;
      }

      public ElredorTreeNode Node 
      {
         get {return node;}
      }

      /// <summary>
      /// DefaultValue only informs designers; the field itself starts false because bool fields
      /// default to false.
      /// </summary>
      [DefaultValue(false)]
      public bool Cancel 
      {
         get {return cancel;}
         set {cancel = value;}
      }
   }
}
