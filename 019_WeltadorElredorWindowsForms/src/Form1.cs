/*
 * Lays out a dialog for editing tree nodes: an ElredorTreeView, add-root, add-child and delete
 * buttons, two image combo boxes, a property grid and OK/Cancel buttons. Text, sizes and positions
 * come from the form's resources through ApplyResources. The control box is hidden, so the dialog
 * is closed through its buttons, or by Enter and Escape, which map to OK and Cancel through
 * AcceptButton and CancelButton.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms
{
   /// <summary>
   /// Summary description for Form1.
   /// </summary>
   internal class Form1 : Weltador.Elredor.Windows.Forms.ElredorLocalizedForm
   {
      private System.Windows.Forms.Label labelNodes;
      private Weltador.Elredor.Windows.Forms.ElredorTreeView elredorTreeViewNodes;
      private System.Windows.Forms.Button buttonAddRoot;
      private System.Windows.Forms.Button buttonAddChild;
      private System.Windows.Forms.Button buttonDelete;
      private System.Windows.Forms.Label labelImage;
      private Weltador.Elredor.Windows.Forms.TreeViewComboBox comboBoxImage;
      private System.Windows.Forms.Label labelSelectedImage;
      private Weltador.Elredor.Windows.Forms.TreeViewComboBox comboBoxSelectedImage;
      private System.Windows.Forms.GroupBox groupBox;
      private System.Windows.Forms.Button buttonOk;
      private System.Windows.Forms.Button buttonCancel;
      private System.Windows.Forms.PropertyGrid propertyGrid;
      private System.Windows.Forms.Label labelNodeProperties;
      private System.ComponentModel.Container components = null;

      /// <summary>
      /// InitializeComponent must run first, because it creates every control the fields point to;
      /// before that they are null.
      /// </summary>
      public Form1()
      {
         //
         // Required for Windows Form Designer support
         //
         InitializeComponent();

      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         // Only an explicit Dispose call releases the components container. The null check is
         // needed because InitializeComponent never assigns components, so it stays null.
         if (disposing)
         {
            if (components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose(disposing);
      }

	  #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
         this.labelNodes = new System.Windows.Forms.Label();
         this.elredorTreeViewNodes = new Weltador.Elredor.Windows.Forms.ElredorTreeView();
         this.buttonAddRoot = new System.Windows.Forms.Button();
         this.buttonAddChild = new System.Windows.Forms.Button();
         this.buttonDelete = new System.Windows.Forms.Button();
         this.labelImage = new System.Windows.Forms.Label();
         this.comboBoxImage = new Weltador.Elredor.Windows.Forms.TreeViewComboBox();
         this.labelSelectedImage = new System.Windows.Forms.Label();
         this.comboBoxSelectedImage = new Weltador.Elredor.Windows.Forms.TreeViewComboBox();
         this.groupBox = new System.Windows.Forms.GroupBox();
         this.buttonOk = new System.Windows.Forms.Button();
         this.buttonCancel = new System.Windows.Forms.Button();
         this.propertyGrid = new System.Windows.Forms.PropertyGrid();
         this.labelNodeProperties = new System.Windows.Forms.Label();
         this.SuspendLayout();
         // 
         // labelNodes
         // 
         resources.ApplyResources(this.labelNodes, "labelNodes");
         this.labelNodes.Name = "labelNodes";
         // 
         // elredorTreeViewNodes
         // 
         resources.ApplyResources(this.elredorTreeViewNodes, "elredorTreeViewNodes");
         this.elredorTreeViewNodes.HideSelection = false;
         this.elredorTreeViewNodes.ImageIndex = -1;
         this.elredorTreeViewNodes.LabelEdit = true;
         this.elredorTreeViewNodes.Name = "elredorTreeViewNodes";
         this.elredorTreeViewNodes.SelectedImageIndex = -1;
         this.elredorTreeViewNodes.AfterSelect += new Weltador.Elredor.Windows.Forms.ElredorTreeView.ElredorTreeViewEventHandler(this.treeViewNodes_AfterSelect);
         // 
         // buttonAddRoot
         // 
         resources.ApplyResources(this.buttonAddRoot, "buttonAddRoot");
         this.buttonAddRoot.Name = "buttonAddRoot";
         this.buttonAddRoot.Click += new System.EventHandler(this.buttonAddRoot_Click);
         // 
         // buttonAddChild
         // 
         resources.ApplyResources(this.buttonAddChild, "buttonAddChild");
         this.buttonAddChild.Name = "buttonAddChild";
         this.buttonAddChild.Click += new System.EventHandler(this.buttonAddChild_Click);
         // 
         // buttonDelete
         // 
         resources.ApplyResources(this.buttonDelete, "buttonDelete");
         this.buttonDelete.Name = "buttonDelete";
         this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
         // 
         // labelImage
         // 
         resources.ApplyResources(this.labelImage, "labelImage");
         this.labelImage.Name = "labelImage";
         // 
         // comboBoxImage
         // 
         resources.ApplyResources(this.comboBoxImage, "comboBoxImage");
         this.comboBoxImage.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
         this.comboBoxImage.ImageList = null;
         this.comboBoxImage.Name = "comboBoxImage";
         this.comboBoxImage.SelectedIndexChanged += new System.EventHandler(this.comboBoxImage_SelectedIndexChanged);
         // 
         // labelSelectedImage
         // 
         resources.ApplyResources(this.labelSelectedImage, "labelSelectedImage");
         this.labelSelectedImage.Name = "labelSelectedImage";
         // 
         // comboBoxSelectedImage
         // 
         resources.ApplyResources(this.comboBoxSelectedImage, "comboBoxSelectedImage");
         this.comboBoxSelectedImage.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
         this.comboBoxSelectedImage.ImageList = null;
         this.comboBoxSelectedImage.Name = "comboBoxSelectedImage";
         this.comboBoxSelectedImage.SelectedIndexChanged += new System.EventHandler(this.comboBoxSelectedImage_SelectedIndexChanged);
         // 
         // groupBox
         // 
         resources.ApplyResources(this.groupBox, "groupBox");
         this.groupBox.Name = "groupBox";
         this.groupBox.TabStop = false;
         // 
         // buttonOk
         // 
         resources.ApplyResources(this.buttonOk, "buttonOk");
         this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.buttonOk.Name = "buttonOk";
         this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
         // 
         // buttonCancel
         // 
         resources.ApplyResources(this.buttonCancel, "buttonCancel");
         this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.buttonCancel.Name = "buttonCancel";
         // 
         // propertyGrid
         // 
         resources.ApplyResources(this.propertyGrid, "propertyGrid");
         this.propertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
         this.propertyGrid.Name = "propertyGrid";
         // 
         // labelNodeProperties
         // 
         resources.ApplyResources(this.labelNodeProperties, "labelNodeProperties");
         this.labelNodeProperties.Name = "labelNodeProperties";
         // 
         // Form1
         // 
         this.AcceptButton = this.buttonOk;
         resources.ApplyResources(this, "$this");
         this.CancelButton = this.buttonCancel;
         this.ControlBox = false;
         this.Controls.Add(this.labelNodeProperties);
         this.Controls.Add(this.labelSelectedImage);
         this.Controls.Add(this.labelImage);
         this.Controls.Add(this.labelNodes);
         this.Controls.Add(this.propertyGrid);
         this.Controls.Add(this.buttonCancel);
         this.Controls.Add(this.buttonOk);
         this.Controls.Add(this.groupBox);
         this.Controls.Add(this.comboBoxSelectedImage);
         this.Controls.Add(this.comboBoxImage);
         this.Controls.Add(this.buttonDelete);
         this.Controls.Add(this.buttonAddChild);
         this.Controls.Add(this.buttonAddRoot);
         this.Controls.Add(this.elredorTreeViewNodes);
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "Form1";
         this.ShowInTaskbar = false;
         this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
         this.Load += new System.EventHandler(this.Form1_Load);
         this.ResumeLayout(false);
         this.PerformLayout();

      }
	  #endregion
      private void buttonAddChild_Click(object sender, System.EventArgs e)
      {

      }

      private void buttonAddRoot_Click(object sender, System.EventArgs e)
      {

      }

      private void buttonDelete_Click(object sender, System.EventArgs e)
      {

      }

      /// <summary>
      /// Runs when OK is clicked. Because buttonOk carries DialogResult.OK, a modal form then
      /// closes with that result unless the handler resets DialogResult.
      /// </summary>
      private void buttonOk_Click(object sender, System.EventArgs e)
      {

      }

      private void comboBoxImage_SelectedIndexChanged(object sender, System.EventArgs e)
      {

      }

      private void comboBoxSelectedImage_SelectedIndexChanged(object sender, System.EventArgs e)
      {

      }
      private void Form1_Load(object sender, System.EventArgs e)
      {

      }
      private void editLabel_TextChanged(object sender, System.EventArgs e)
      {

      }

      /// <summary>
      /// Wired to the tree view's AfterSelect event, whose ElredorTreeViewEventArgs carry the node
      /// that has just been selected.
      /// </summary>
      private void treeViewNodes_AfterSelect(object sender, ElredorTreeViewEventArgs e)
      {

      }
   }
}
