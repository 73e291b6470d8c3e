/*
 * Shows a dialog of recently used report templates, capped at ten rows and listed in reverse of
 * the order the service returns them. On load, AddRecentReports fetches them through
 * GetSortedReportListByDate and adds a row for each with CreateListItem. Open stays disabled until
 * exactly one row is selected. Clicking it stores that row's template ID in SelectedTemplateId and
 * closes with DialogResult.OK; Cancel closes with DialogResult.Cancel.
 */
using Weltador.Elredor.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weltador.Application.Br.Server.BrClientReportExecutionHandler;
using Weltador.Application.ExcelReporter.ReportDesigner.Controls.ReportAdmin;

namespace Weltador.Application.ExcelReporter.ReportDesigner.Controls
{
   public partial class RecentReports :  ElredorLocalizedForm
   {
      /// <summary>
      /// Set only by the Open button, so it stays null when the dialog is cancelled.
      /// </summary>
      public string SelectedTemplateId{ get; set; }

      public RecentReports()
      {
         Text = Properties.Resources.RBNLBLRECENTRPT;
         InitializeComponent();
         // Runs after InitializeComponent because listView1 and buttonOpen are created there;
         // single selection matches the Count == 1 checks in the handlers.
         listView1.MultiSelect = false;
         buttonOpen.Enabled = false;
      }

      private void buttonCancel_Click(object sender, EventArgs e)
      {
         DialogResult = DialogResult.Cancel;
         this.Close();
      }

      public void AddRecentReports()
      {
         // The Excel wait cursor shows during the fetch, and the finally block restores the
         // previous cursor even if the fetch throws.
         XlMousePointer oldCursor = ReportController.Application.Cursor;
         ReportController.Application.Cursor = XlMousePointer.xlWait;
         try
         {
            SortedList<int, XlrTemplate> sortedList = GetSortedReportListByDate();
            if(sortedList != null)
            {
               listView1.Items.Clear();
               // Walks down from the last index: with 15 templates limit is 14 and i runs 14 to 5,
               // giving ten rows; with 3 it runs 2 to 0; with none limit is -1 and nothing is
               // added.
               int limit = sortedList.Count - 1;
               if (limit > 9)
               {
                  for(int i = limit ; i > (limit-10) ; i--)
                  {
                     CreateListItem(sortedList[i]);
                  }
               }
               else
               {
                  for(int i = limit ; i > -1 ; i--)
                  {
                     CreateListItem(sortedList[i]);
                  }
               }
            }
         }
         finally
         {
            ReportController.Application.Cursor = oldCursor;
         }
      }

      private SortedList<int, XlrTemplate> GetSortedReportListByDate()
      {
         // Recently used templates
         List<XlrTemplate> recentTemplatesUser = ReportAdmin.ReportAdmin.ListRecentTemplates();
         if(recentTemplatesUser != null)
         {
            // Keys are the positions 0..Count-1 of the returned list, so the sorted order is the
            // service's own order.
            SortedList<int, XlrTemplate> sortedList = new SortedList<int, XlrTemplate>();
            for(int i = 0 ; i < recentTemplatesUser.Count ; i ++)
            {
               XlrTemplate resultRow = recentTemplatesUser[i];
               sortedList.Add(i, resultRow);
            }
            return sortedList;
         }
         return null;
      }

      private void CreateListItem(XlrTemplate template)
      {
         ListViewItem listItem = new ListViewItem();
         // Column 0 holds the template ID, which buttonOpen_Click reads back.
         listItem.SubItems[0].Text = template.TemplateId;
         listItem.SubItems.Add(template.Description);
         listView1.Items.Add(listItem);
      }

      private void buttonOpen_Click(object sender, EventArgs e)
      {
         if (listView1.SelectedItems.Count == 1)
         {
            SelectedTemplateId = listView1.SelectedItems[0].SubItems[0].Text;
            DialogResult = DialogResult.OK;
            this.Close();
            return;
         }
         return;
      }

      private void RecentReports_Load(object sender, EventArgs e)
      {
         AddRecentReports();
      }

      private void listView1_SelectedIndexChanged(object sender, EventArgs e)
      {
         if (listView1.SelectedItems.Count == 1)
         {
            buttonOpen.Enabled = true;
            return;
         }
         buttonOpen.Enabled = false;
      }

      private void listView1_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
      {
         if (listView1.SelectedItems.Count == 1)
         {
            buttonOpen.Enabled = true;
            return;
         }
         buttonOpen.Enabled = false;
      }
   }
}
