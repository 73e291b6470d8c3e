/*
 * Provides a tree view used as a grid cell's drop-down list which, at design time, watches for
 * changes to its nodes. When an owning ElredorDropDownList is first assigned, a 20 ms timer
 * starts. Once the grid has finished initialising, the first tick records the total node count,
 * and later ticks mark the owner dirty whenever the count differs. The timer stops itself on a
 * tick where the owner's grid exists and is not in design mode.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Weltador.Elredor.Core;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
   [ToolboxItem(false)]
   public class ElredorGridTreeView : TreeView, IElredorDropDownList
   {
      //--------------------------------------------------------------------
      // Private members
      //--------------------------------------------------------------------   
      private ElredorDropDownList dList;
      private int nodeCount = -1;
      private Timer timer;

      //--------------------------------------------------------------------
      //Constructors
      //--------------------------------------------------------------------
      public ElredorGridTreeView()
      {

      }

      /// <summary>
      /// Counts nodes at every depth: two roots, one of which has three children, give 2 + 3 = 5.
      /// </summary>
      private int GetCount(TreeNodeCollection nodes)
      {
         int count = nodes.Count; 
         for( int i = 0; i < nodes.Count; i++ )
         {
            count += GetCount(nodes[i].Nodes);
         }
         return count;
      }

      private void timer_Tick(object sender, EventArgs e)
      {
         if(dList.dataGrid != null)
         {
            if(dList.dataGrid.GridDesignMode)
            {
               if(dList.dataGrid.endInit)
               {
                  // The baseline is taken only once, so every later tick whose total differs from
                  // it calls SetComponentDirty again.
                  if(nodeCount == -1)
                  {
                     nodeCount = GetCount(Nodes);
                  }
                  if(nodeCount != GetCount(Nodes))
                  {
                     dList.SetComponentDirty();
                  }
               }
            }
            else
            {
               timer.Enabled = false;
            }
         }
      }

      #region IElredorDropDownList Members
      ElredorDropDownList IElredorDropDownList.DropDownControl
      {
         get
         { 
            return dList; 
         }
         set
         { 
            dList = value;
            if(dList != null)
            {
               // The timer is created only on the first assignment of a non-null owner.
               if(timer == null)
               {
                  timer = new Timer();
                  timer.Tick += new EventHandler(timer_Tick);
                  timer.Interval = 20;
                  timer.Start();
               }
            }
         }
      }

      #endregion
   }
}
