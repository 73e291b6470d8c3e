using Weltador.Elredor.Windows.Forms.CommonControls.Properties;

namespace Weltador.Elredor.Windows.Forms
{
   partial class FindReplaceDialog
   {
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      #region Windows Form Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindReplaceDialog));
         this.elredorPanelFind = new Weltador.Elredor.Windows.Forms.ElredorPanel();
         this.elredorLabel1 = new Weltador.Elredor.Windows.Forms.ElredorLabel();
         this.textBoxFindWhat = new Weltador.Elredor.Windows.Forms.ElredorTextBox();
         this.elredorPanelReplace = new Weltador.Elredor.Windows.Forms.ElredorPanel();
         this.elredorLabel2 = new Weltador.Elredor.Windows.Forms.ElredorLabel();
         this.textBoxReplaceWith = new Weltador.Elredor.Windows.Forms.ElredorTextBox();
         this.elredorPanelOptions = new Weltador.Elredor.Windows.Forms.ElredorPanel();
         this.groupBox1 = new Weltador.Elredor.Windows.Forms.ElredorGroupBox();
         this.radioButton1 = new Weltador.Elredor.Windows.Forms.ElredorRadioButton();
         this.radioButtonUp = new Weltador.Elredor.Windows.Forms.ElredorRadioButton();
         this.checkBoxMatchWholeWordOnly = new Weltador.Elredor.Windows.Forms.ElredorCheckBox();
         this.checkBoxMatchCase = new Weltador.Elredor.Windows.Forms.ElredorCheckBox();
         this.elredorPanelFindButton = new Weltador.Elredor.Windows.Forms.ElredorPanel();
         this.buttonFindNext = new Weltador.Elredor.Windows.Forms.ElredorButton();
         this.elredorPanelReplaceButton = new Weltador.Elredor.Windows.Forms.ElredorPanel();
         this.buttonReplace = new Weltador.Elredor.Windows.Forms.ElredorButton();
         this.elredorPanelReplaceAllButton = new Weltador.Elredor.Windows.Forms.ElredorPanel();
         this.buttonReplaceAll = new Weltador.Elredor.Windows.Forms.ElredorButton();
         this.elredorPanelCloseButton = new Weltador.Elredor.Windows.Forms.ElredorPanel();
         this.buttonClose = new Weltador.Elredor.Windows.Forms.ElredorButton();
         this.imageListObject = new System.Windows.Forms.ImageList(this.components);
         this.panelBase.SuspendLayout();
         this.elredorPanelFind.SuspendLayout();
         this.elredorPanelReplace.SuspendLayout();
         this.elredorPanelOptions.SuspendLayout();
         this.groupBox1.SuspendLayout();
         this.elredorPanelFindButton.SuspendLayout();
         this.elredorPanelReplaceButton.SuspendLayout();
         this.elredorPanelReplaceAllButton.SuspendLayout();
         this.elredorPanelCloseButton.SuspendLayout();
         this.SuspendLayout();
         // 
         // panelBase
         // 
         this.panelBase.Controls.Add(this.elredorPanelFindButton);
         this.panelBase.Controls.Add(this.elredorPanelOptions);
         this.panelBase.Controls.Add(this.elredorPanelReplace);
         this.panelBase.Controls.Add(this.elredorPanelFind);
         this.panelBase.Controls.Add(this.elredorPanelReplaceButton);
         this.panelBase.Controls.Add(this.elredorPanelReplaceAllButton);
         this.panelBase.Controls.Add(this.elredorPanelCloseButton);
         resources.ApplyResources(this.panelBase, "panelBase");
         resources.ApplyResources(this.dialogButtonsPanel, "dialogButtonsPanel");
         // 
         // elredorDialogCommandManager
         // 
         this.elredorDialogCommandManager.Components.Add(this.buttonFindNext);
         this.elredorDialogCommandManager.Components.Add(this.buttonReplace);
         this.elredorDialogCommandManager.Components.Add(this.buttonReplaceAll);
         this.elredorDialogCommandManager.Components.Add(this.buttonClose);
         // 
         // elredorPanelFind
         // 
         this.elredorPanelFind.Controls.Add(this.elredorLabel1);
         this.elredorPanelFind.Controls.Add(this.textBoxFindWhat);
         resources.ApplyResources(this.elredorPanelFind, "elredorPanelFind");
         this.elredorPanelFind.Name = "elredorPanelFind";
         // 
         // elredorLabel1
         // 
         this.elredorLabel1.AutoHandleUpdatable = true;
         resources.ApplyResources(this.elredorLabel1, "elredorLabel1");
         this.elredorLabel1.Name = "elredorLabel1";
         this.elredorLabel1.OwnerControl = this.textBoxFindWhat;
         this.elredorLabel1.Updatable = false;
         // 
         // textBoxFindWhat
         // 
         resources.ApplyResources(this.textBoxFindWhat, "textBoxFindWhat");
         this.textBoxFindWhat.Name = "textBoxFindWhat";
         // 
         // elredorPanelReplace
         // 
         this.elredorPanelReplace.Controls.Add(this.elredorLabel2);
         this.elredorPanelReplace.Controls.Add(this.textBoxReplaceWith);
         resources.ApplyResources(this.elredorPanelReplace, "elredorPanelReplace");
         this.elredorPanelReplace.Name = "elredorPanelReplace";
         // 
         // elredorLabel2
         // 
         this.elredorLabel2.AutoHandleUpdatable = true;
         resources.ApplyResources(this.elredorLabel2, "elredorLabel2");
         this.elredorLabel2.Name = "elredorLabel2";
         this.elredorLabel2.OwnerControl = this.textBoxReplaceWith;
         this.elredorLabel2.Updatable = false;
         // 
         // textBoxReplaceWith
         // 
         resources.ApplyResources(this.textBoxReplaceWith, "textBoxReplaceWith");
         this.textBoxReplaceWith.Name = "textBoxReplaceWith";
         // 
         // elredorPanelOptions
         // 
         this.elredorPanelOptions.Controls.Add(this.groupBox1);
         this.elredorPanelOptions.Controls.Add(this.checkBoxMatchWholeWordOnly);
         this.elredorPanelOptions.Controls.Add(this.checkBoxMatchCase);
         resources.ApplyResources(this.elredorPanelOptions, "elredorPanelOptions");
         this.elredorPanelOptions.Name = "elredorPanelOptions";
         // 
         // groupBox1
         // 
         this.groupBox1.Controls.Add(this.radioButton1);
         this.groupBox1.Controls.Add(this.radioButtonUp);
         resources.ApplyResources(this.groupBox1, "groupBox1");
         this.groupBox1.Name = "groupBox1";
         this.groupBox1.TabStop = false;
         // 
         // radioButton1
         // 
         this.radioButton1.Checked = true;
         resources.ApplyResources(this.radioButton1, "radioButton1");
         this.radioButton1.Name = "radioButton1";
         this.radioButton1.TabStop = true;
         // 
         // radioButtonUp
         // 
         resources.ApplyResources(this.radioButtonUp, "radioButtonUp");
         this.radioButtonUp.Name = "radioButtonUp";
         // 
         // checkBoxMatchWholeWordOnly
         // 
         resources.ApplyResources(this.checkBoxMatchWholeWordOnly, "checkBoxMatchWholeWordOnly");
         this.checkBoxMatchWholeWordOnly.Name = "checkBoxMatchWholeWordOnly";
         // 
         // checkBoxMatchCase
         // 
         resources.ApplyResources(this.checkBoxMatchCase, "checkBoxMatchCase");
         this.checkBoxMatchCase.Name = "checkBoxMatchCase";
         // 
         // elredorPanelFindButton
         // 
         this.elredorPanelFindButton.Controls.Add(this.buttonFindNext);
         resources.ApplyResources(this.elredorPanelFindButton, "elredorPanelFindButton");
         this.elredorPanelFindButton.Name = "elredorPanelFindButton";
         // 
         // buttonFindNext
         // 
         resources.ApplyResources(this.buttonFindNext, "buttonFindNext");
         this.buttonFindNext.Name = "buttonFindNext";
         this.buttonFindNext.Click += new System.EventHandler(this.buttonFindNext_Click);
         // 
         // elredorPanelReplaceButton
         // 
         this.elredorPanelReplaceButton.Controls.Add(this.buttonReplace);
         resources.ApplyResources(this.elredorPanelReplaceButton, "elredorPanelReplaceButton");
         this.elredorPanelReplaceButton.Name = "elredorPanelReplaceButton";
         // 
         // buttonReplace
         // 
         resources.ApplyResources(this.buttonReplace, "buttonReplace");
         this.buttonReplace.Name = "buttonReplace";
         this.buttonReplace.Click += new System.EventHandler(this.buttonReplace_Click);
         // 
         // elredorPanelReplaceAllButton
         // 
         this.elredorPanelReplaceAllButton.Controls.Add(this.buttonReplaceAll);
         resources.ApplyResources(this.elredorPanelReplaceAllButton, "elredorPanelReplaceAllButton");
         this.elredorPanelReplaceAllButton.Name = "elredorPanelReplaceAllButton";
         // 
         // buttonReplaceAll
         // 
         resources.ApplyResources(this.buttonReplaceAll, "buttonReplaceAll");
         this.buttonReplaceAll.Name = "buttonReplaceAll";
         this.buttonReplaceAll.Click += new System.EventHandler(this.buttonReplaceAll_Click);
         // 
         // elredorPanelCloseButton
         // 
         this.elredorPanelCloseButton.Controls.Add(this.buttonClose);
         resources.ApplyResources(this.elredorPanelCloseButton, "elredorPanelCloseButton");
         this.elredorPanelCloseButton.Name = "elredorPanelCloseButton";
         // 
         // buttonClose
         // 
         this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         resources.ApplyResources(this.buttonClose, "buttonClose");
         this.buttonClose.Name = "buttonClose";
         this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
         // 
         // imageListObject
         // 
         this.imageListObject.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
         resources.ApplyResources(this.imageListObject, "imageListObject");
         this.imageListObject.TransparentColor = System.Drawing.Color.Transparent;
         // 
         // FindReplaceDialog
         // 
         this.AcceptButton = this.buttonFindNext;
         resources.ApplyResources(this, "$this");
         this.ButtonStyle = Weltador.Elredor.Windows.Forms.ElredorButtonStyle.None;
         this.CancelButton = this.buttonClose;
         this.Name = "FindReplaceDialog";
         this.ShowButtonPanel = false;
         this.panelBase.ResumeLayout(false);
         this.elredorPanelFind.ResumeLayout(false);
         this.elredorPanelFind.PerformLayout();
         this.elredorPanelReplace.ResumeLayout(false);
         this.elredorPanelReplace.PerformLayout();
         this.elredorPanelOptions.ResumeLayout(false);
         this.groupBox1.ResumeLayout(false);
         this.elredorPanelFindButton.ResumeLayout(false);
         this.elredorPanelReplaceButton.ResumeLayout(false);
         this.elredorPanelReplaceAllButton.ResumeLayout(false);
         this.elredorPanelCloseButton.ResumeLayout(false);
         this.ResumeLayout(false);

      }
      #endregion Windows Form Designer generated code

      #region Variables needed to recreate the Windows Form Designer generated code

      private ElredorPanel elredorPanelFind;
      private ElredorPanel elredorPanelReplace;
      private ElredorPanel elredorPanelOptions;

      private ElredorPanel elredorPanelFindButton;
      private ElredorPanel elredorPanelReplaceButton;
      private ElredorPanel elredorPanelReplaceAllButton;
      private ElredorPanel elredorPanelCloseButton;

      private ElredorButton buttonFindNext;
      private ElredorButton buttonReplace;
      private ElredorButton buttonReplaceAll;
      private ElredorButton buttonClose;
      private ElredorLabel elredorLabel1;
      private ElredorLabel elredorLabel2;

      private ElredorTextBox textBoxFindWhat;
      private ElredorTextBox textBoxReplaceWith;

      private ElredorCheckBox checkBoxMatchCase;
      private ElredorCheckBox checkBoxMatchWholeWordOnly;

      private ElredorGroupBox groupBox1;

      private ElredorRadioButton radioButtonUp;
      private ElredorRadioButton radioButton1;

      private System.Windows.Forms.ImageList imageListObject;
      private System.Windows.Forms.RichTextBox rtb;


      private int oldClientHeight;
      private bool isReplaceMode;
      #endregion Variables needed to recreate the Windows Form Designer generated code
   }
}
