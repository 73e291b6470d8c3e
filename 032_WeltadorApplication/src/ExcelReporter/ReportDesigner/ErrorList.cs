/*
 * Shows error and warning messages in a read-only grid with an icon column and a message column,
 * and moves focus to a message's location when its row is clicked. UpdateErrorList rebuilds the
 * rows and keeps the list. OnCellClick maps the clicked row index back into that same list, so
 * rows and list entries must stay in the same order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Weltador.Application.Br.Core.ErrorHandling;

namespace Weltador.Application.ExcelReporter.ReportDesigner
{
   public class ErrorList : UserControl
   {
      /// <summary>
      /// This is the same list reference passed to UpdateErrorList, not a copy, and grid row i
      /// shows entry i.
      /// </summary>
      List<ErrorMessage> mErrorList;

      private IContainer components;
      private DataGridView mDataGridViewErrors;
      private DataGridViewImageColumn ColumnIcon;
      private DataGridViewTextBoxColumn mColumnDescirption;
      private ImageList mImageList;
      private DataGridViewImageColumn dataGridViewImageColumn1;
      private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;

      public ErrorList()
      {
         this.InitializeComponent();
      }

      /// <summary>
      /// Updates the list
      /// </summary>
      /// <param name="listOfErrors">List of the errors</param>
      public void UpdateErrorList(List<ErrorMessage> listOfErrors)
      {
         this.mDataGridViewErrors.Rows.Clear();
         int rowIndex = 0;
         this.mErrorList = listOfErrors;
         foreach (ErrorMessage errorMessage in listOfErrors)
         {
            this.mDataGridViewErrors.Rows.Add();
            if (errorMessage.IsWarning)
            {
               // InitializeComponent keys image index 1 as warning.png and index 0 as error.png.
               this.mDataGridViewErrors.Rows[rowIndex].Cells[0].Value = this.mImageList.Images[1];
            }
            else
            {
               this.mDataGridViewErrors.Rows[rowIndex].Cells[0].Value = this.mImageList.Images[0];
            }

            this.mDataGridViewErrors.Rows[rowIndex].Cells[1].Value = errorMessage.Message;
            this.mDataGridViewErrors.Rows[rowIndex].Cells[1].ToolTipText = errorMessage.Message;
            rowIndex++;
         }
      }

      private void OnCellClick(object sender, DataGridViewCellEventArgs e)
      {
         ReportController.LastTabIndex = -1;
         // Header clicks give a row index of -1, and the list is null until the first update, so
         // both are ignored.
         if (this.mErrorList != null && (e.RowIndex >= 0 && e.RowIndex < this.mErrorList.Count))
         {
            ReportController.SetFocus(this.mErrorList[e.RowIndex].Location);
         }
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && this.components != null)
         {
            this.components.Dispose();
         }
         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
         this.components = new Container();
         ComponentResourceManager resources = new ComponentResourceManager(typeof(ErrorList));
         this.mDataGridViewErrors = new DataGridView();
         this.mImageList = new ImageList(this.components);
         this.dataGridViewImageColumn1 = new DataGridViewImageColumn();
         this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
         this.ColumnIcon = new DataGridViewImageColumn();
         this.mColumnDescirption = new DataGridViewTextBoxColumn();
         ((ISupportInitialize)this.mDataGridViewErrors).BeginInit();
         this.SuspendLayout();
         // 
         // mDataGridViewErrors
         // 
         this.mDataGridViewErrors.AllowUserToAddRows = false;
         this.mDataGridViewErrors.AllowUserToDeleteRows = false;
         this.mDataGridViewErrors.AllowUserToResizeColumns = false;
         this.mDataGridViewErrors.AllowUserToResizeRows = false;
         this.mDataGridViewErrors.BackgroundColor = SystemColors.Window;
         this.mDataGridViewErrors.BorderStyle = BorderStyle.None;
         this.mDataGridViewErrors.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
         this.mDataGridViewErrors.ColumnHeadersVisible = false;
         this.mDataGridViewErrors.Columns.AddRange(new DataGridViewColumn[] { this.ColumnIcon, this.mColumnDescirption });
         resources.ApplyResources(this.mDataGridViewErrors, "mDataGridViewErrors");
         this.mDataGridViewErrors.MultiSelect = false;
         this.mDataGridViewErrors.Name = "mDataGridViewErrors";
         this.mDataGridViewErrors.ReadOnly = true;
         this.mDataGridViewErrors.RowHeadersVisible = false;
         this.mDataGridViewErrors.SelectionMode = DataGridViewSelectionMode.CellSelect;
         this.mDataGridViewErrors.ShowCellErrors = false;
         this.mDataGridViewErrors.ShowEditingIcon = false;
         this.mDataGridViewErrors.ShowRowErrors = false;
         this.mDataGridViewErrors.CellClick += new DataGridViewCellEventHandler(this.OnCellClick);
         // 
         // mImageList
         // 
         this.mImageList.ImageStream = (ImageListStreamer)resources.GetObject("mImageList.ImageStream");
         this.mImageList.TransparentColor = Color.Fuchsia;
         this.mImageList.Images.SetKeyName(0, "error.png");
         this.mImageList.Images.SetKeyName(1, "warning.png");
         // 
         // dataGridViewImageColumn1
         // 
         this.dataGridViewImageColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
         this.dataGridViewImageColumn1.FillWeight = 30F;
         this.dataGridViewImageColumn1.Frozen = true;
         resources.ApplyResources(this.dataGridViewImageColumn1, "dataGridViewImageColumn1");
         this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
         this.dataGridViewImageColumn1.ReadOnly = true;
         // 
         // dataGridViewTextBoxColumn1
         // 
         this.dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
         resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
         this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
         this.dataGridViewTextBoxColumn1.ReadOnly = true;
         // 
         // ColumnIcon
         // 
         this.ColumnIcon.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
         this.ColumnIcon.FillWeight = 30F;
         this.ColumnIcon.Frozen = true;
         resources.ApplyResources(this.ColumnIcon, "ColumnIcon");
         this.ColumnIcon.Name = "ColumnIcon";
         this.ColumnIcon.ReadOnly = true;
         // 
         // mColumnDescirption
         // 
         this.mColumnDescirption.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
         resources.ApplyResources(this.mColumnDescirption, "mColumnDescirption");
         this.mColumnDescirption.Name = "mColumnDescirption";
         this.mColumnDescirption.ReadOnly = true;
         // 
         // ErrorList
         // 
         resources.ApplyResources(this, "$this");
         this.Controls.Add(this.mDataGridViewErrors);
         this.Name = "ErrorList";
         ((ISupportInitialize)this.mDataGridViewErrors).EndInit();
         this.ResumeLayout(false);
      }
   }
}
