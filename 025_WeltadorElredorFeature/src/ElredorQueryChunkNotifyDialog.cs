/*
 * A modal prompt shown while a query fetches rows in chunks: the caller must call Initialize
 * before showing it, because OnActivated and the link handler both use the adapter and condition
 * stored there. The three buttons close it with Yes (next chunk, also the Enter key), Ignore (get
 * all) or No (also the Escape key). Each activation refreshes the fetched-row count from the
 * adapter's first table. The total link runs a count-only query on the stored condition and writes
 * the hit count into its own text.
 */
using System;
using System.Windows.Forms;
using Weltador.Elredor.AccessProvider.Activity;
using Weltador.Elredor.Data;
using Weltador.Elredor.Windows.Forms;

namespace Weltador.Elredor.Feature
{
   internal class ElredorQueryChunkNotifyDialog : ElredorForm
   {

      /// <summary>
      /// Set by Initialize from condition.Clone(true), so the count query in the link handler
      /// changes this stored row, not the row the caller passed in.
      /// </summary>
      ElredorDataRow condition;
      ElredorActivityDataAdapter dataAdapter;

      /// <summary>
      /// Each button's DialogResult is what ShowDialog returns: Yes, No or Ignore.
      /// </summary>
      ElredorButton   elredorButtonGetNextChunk;
      ElredorButton   elredorButtonNo;
      ElredorButton   elredorButtonGetAll;

      ElredorLabel    elredorLabelHeader;
      ElredorLinkLabel  linkLabelGetTotal;
      ElredorLabel elredorLabelQuestion;
      ElredorLabel elredorLabelRowsFetched;


      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      internal ElredorQueryChunkNotifyDialog(Weltador.Elredor.Explorer.Interfaces.IElredorExplorer explorer) : base(explorer)
      {
         //
         // Required for Windows Form Designer support
         //
         InitializeComponent();
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            if (components != null) 
            {
               components.Dispose();
            }
         }
         base.Dispose( disposing );
      }

      #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElredorQueryChunkNotifyDialog));
         this.elredorLabelHeader = new Weltador.Elredor.Windows.Forms.ElredorLabel();
         this.elredorButtonGetNextChunk = new Weltador.Elredor.Windows.Forms.ElredorButton();
         this.elredorButtonNo = new Weltador.Elredor.Windows.Forms.ElredorButton();
         this.linkLabelGetTotal = new Weltador.Elredor.Windows.Forms.ElredorLinkLabel();
         this.elredorLabelQuestion = new Weltador.Elredor.Windows.Forms.ElredorLabel();
         this.elredorButtonGetAll = new Weltador.Elredor.Windows.Forms.ElredorButton();
         this.elredorLabelRowsFetched = new Weltador.Elredor.Windows.Forms.ElredorLabel();
         this.SuspendLayout();
         this.CommandManager.Components.Add(this.elredorButtonNo);
         this.CommandManager.Components.Add(this.elredorButtonGetNextChunk);
         this.CommandManager.Components.Add(this.elredorButtonGetAll);
         this.CommandManager.Components.Add(this.linkLabelGetTotal);
         // 
         // elredorLabelHeader
         // 
         this.elredorLabelHeader.AutoHandleUpdatable = true;
         resources.ApplyResources(this.elredorLabelHeader, "elredorLabelHeader");
         this.elredorLabelHeader.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.elredorLabelHeader.Name = "elredorLabelHeader";
         this.elredorLabelHeader.Updatable = false;
         // 
         // elredorButtonGetNextChunk
         // 
         this.elredorButtonGetNextChunk.DialogResult = System.Windows.Forms.DialogResult.Yes;
         resources.ApplyResources(this.elredorButtonGetNextChunk, "elredorButtonGetNextChunk");
         this.elredorButtonGetNextChunk.Name = "elredorButtonGetNextChunk";
         // 
         // elredorButtonNo
         // 
         this.elredorButtonNo.DialogResult = System.Windows.Forms.DialogResult.No;
         resources.ApplyResources(this.elredorButtonNo, "elredorButtonNo");
         this.elredorButtonNo.Name = "elredorButtonNo";
         // 
         // linkLabelGetTotal
         // 
         resources.ApplyResources(this.linkLabelGetTotal, "linkLabelGetTotal");
         this.linkLabelGetTotal.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.linkLabelGetTotal.Name = "linkLabelGetTotal";
         this.linkLabelGetTotal.TabStop = true;
         this.linkLabelGetTotal.Url = "";
         this.linkLabelGetTotal.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
         // 
         // elredorLabelQuestion
         // 
         this.elredorLabelQuestion.AutoHandleUpdatable = true;
         resources.ApplyResources(this.elredorLabelQuestion, "elredorLabelQuestion");
         this.elredorLabelQuestion.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.elredorLabelQuestion.Name = "elredorLabelQuestion";
         this.elredorLabelQuestion.Updatable = false;
         // 
         // elredorButtonGetAll
         // 
         this.elredorButtonGetAll.DialogResult = System.Windows.Forms.DialogResult.Ignore;
         resources.ApplyResources(this.elredorButtonGetAll, "elredorButtonGetAll");
         this.elredorButtonGetAll.Name = "elredorButtonGetAll";
         // 
         // elredorLabelRowsFetched
         // 
         this.elredorLabelRowsFetched.AutoHandleUpdatable = true;
         resources.ApplyResources(this.elredorLabelRowsFetched, "elredorLabelRowsFetched");
         this.elredorLabelRowsFetched.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.elredorLabelRowsFetched.Name = "elredorLabelRowsFetched";
         this.elredorLabelRowsFetched.Updatable = false;
         // 
         // ElredorQueryChunkNotifyDialog
         // 
         this.AcceptButton = this.elredorButtonGetNextChunk;
         resources.ApplyResources(this, "$this");
         this.CancelButton = this.elredorButtonNo;
         this.ControlBox = false;
         this.Controls.Add(this.elredorLabelRowsFetched);
         this.Controls.Add(this.elredorButtonGetAll);
         this.Controls.Add(this.elredorLabelQuestion);
         this.Controls.Add(this.linkLabelGetTotal);
         this.Controls.Add(this.elredorLabelHeader);
         this.Controls.Add(this.elredorButtonNo);
         this.Controls.Add(this.elredorButtonGetNextChunk);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "ElredorQueryChunkNotifyDialog";
         this.ShowIcon = false;
         this.ShowInTaskbar = false;
         this.ResumeLayout(false);
         this.PerformLayout();

      }
      #endregion

      protected override void OnActivated(EventArgs e)
      {
         base.OnActivated(e);
         // Runs on every activation, so the row count shown stays current after each chunk; it
         // throws if Initialize was not called or the data set has no table.
         elredorLabelRowsFetched.Text = string.Format(Properties.Resources.AddtoSelectionRowCount, dataAdapter.DataSet.Tables[0].Count);
      }

      internal void Initialize(ElredorDataRow condition, ElredorActivityDataAdapter dataAdapter, int chunkSize)
      {
         this.condition = condition.Clone(true);
         this.dataAdapter = dataAdapter;
         // The chunk size fills the resource's placeholder, so a chunkSize of 500 puts 500 into
         // the button caption.
         this.elredorButtonGetNextChunk.Text = string.Format(Properties.Resources.GetNextChunk, chunkSize);
      }

      private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
      {
         // Clears result inclusion on the whole condition first, then asks only its first element
         // for a count, so the Get below returns the hit count rather than rows.
         condition.ExcludeQueryResult();
         condition[0].IncludeQueryResult(ElredorAttributeStatus.QueryIncludeCount);

         dataAdapter.Get(condition);
         // After Get, the first element's Count holds the total, which replaces the link's own
         // text.
         linkLabelGetTotal.Text = string.Format(Properties.Resources.AddtoSelectionHitCount, condition[0].Count);

      }
   }
}
