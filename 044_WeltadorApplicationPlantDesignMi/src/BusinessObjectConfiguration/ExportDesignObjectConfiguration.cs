/*
 * Lets a user edit a job's object-export settings in a tabbed user control. It has an object
 * filter (text criteria plus design and operational status boxes), a tree export page (structure,
 * top node and its own status boxes) and a redesign switch. Every value lives in the job and is
 * read and written through jobDriver under the EXPORT/OBJECT property group, so the controls only
 * mirror it. InitializePropertyValues fills the controls while the save flag is false, so the
 * change handlers it triggers write nothing; once save is true, edits are written back at once.
 * The "..." buttons fill a list-of-values dialog through a MigrationDriver on the job's connection
 * and merge the pick into a text box. JobDriver must be assigned before InitializePropertyValues
 * runs, and Translator before any button is clicked.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Weltador.Application.PlantDesign.Driver;
using Weltador.Application.PlantDesignManagement;
using Weltador.Application.PlantDesign.XmlLocalization;
using Weltador.Elredor.Data;
using Weltador.Application.PlantDesign.CommonControls.Help;

namespace Weltador.Application.PlantDesign.Migration.BusinessObjectConfiguration
{
   /// <summary>
   /// Has no public save call: each handler writes its own property into the job when its control
   /// changes, so the job is always current. Handlers dispatch on the control's Name string, so
   /// renaming a control in the designer silently stops its value from being stored.
   /// </summary>
   public class ExportDesignObjectConfiguration : System.Windows.Forms.UserControl
   {
      #region private fields

      private System.Windows.Forms.TabPage tpTreeExport;
      private System.Windows.Forms.Button btnQuerySite;
      private System.Windows.Forms.Button btnQueryClass;
      private System.Windows.Forms.TextBox txtClass;
      private System.Windows.Forms.TextBox txtDescription;
      private System.Windows.Forms.TextBox txtDescription2;
      private System.Windows.Forms.TextBox txtSite;
      private System.Windows.Forms.TextBox txtDescription3;
      private System.Windows.Forms.TextBox txtObject;
      private System.Windows.Forms.TabPage tpObjectFilter;
      private System.Windows.Forms.TextBox txtLongDescription;
      private System.Windows.Forms.CheckBox chkUnderDesign;
      private System.Windows.Forms.CheckBox chkUnderRedesign;
      private System.Windows.Forms.CheckBox chkPlannedScrap;
      private System.Windows.Forms.CheckBox chkCompleted;
      private System.Windows.Forms.CheckBox chkScrapped;
      private System.Windows.Forms.CheckBox chkOutOfOperation;
      private System.Windows.Forms.CheckBox chkInOperation;
      private System.Windows.Forms.CheckBox chkPlannedForOp;
      private System.Windows.Forms.CheckBox chkTreeExport;
      private System.Windows.Forms.CheckBox chkTreeExPldScrap;
      private System.Windows.Forms.CheckBox chkTreeExReDes;
      private System.Windows.Forms.CheckBox chkTreeExUndReDes;
      private System.Windows.Forms.CheckBox chkTreeExUndDes;
      private System.Windows.Forms.CheckBox chkTreeExScrapped;
      private System.Windows.Forms.CheckBox chkTreeExOutOfOp;
      private System.Windows.Forms.CheckBox chkTreeExInOp;
      private System.Windows.Forms.CheckBox chkTreeExPldForOp;

      /// <summary>
      /// Source and sink of every value shown here. It is dereferenced by almost every method, so
      /// it must be set through the JobDriver property first.
      /// </summary>
      private Weltador.Application.PlantDesign.Driver.JobDriver jobDriver;
      /// <summary>
      /// Used for message box texts and passed to each list-of-values dialog. It is set through the
      /// Translator property, which also translates the control texts.
      /// </summary>
      private Weltador.Application.PlantDesign.XmlLocalization.LocalizeEngine translator;
      /// <summary>
      /// Row parameters from the last class chosen in the list-of-values dialog. Only the "CLASS"
      /// entry is read.
      /// </summary>
      private System.Collections.Hashtable classParameters;
      /// <summary>
      /// Row parameters from the last site chosen in the dialog. Only the "USER_ALLOWED_SITE" entry
      /// is read.
      /// </summary>
      private Hashtable siteParameters;
      private System.Windows.Forms.TextBox txtRemark2;
      private System.Windows.Forms.TextBox txtRemark1;
      private System.Windows.Forms.TabControl DesignObjectTabPane;
      /// <summary>
      /// Gate for the change handlers. It is false while InitializePropertyValues assigns control
      /// values, so those assignments are not written back into the job as if the user had made
      /// them.
      /// </summary>
      private bool save;
      private System.Windows.Forms.Button btnQueryTopObject;
      /// <summary>
      /// Row parameters from the last design object chosen for the top node. Only the "OBJECT"
      /// entry is read.
      /// </summary>
      private System.Collections.Hashtable objectParameters;
      private System.Windows.Forms.TextBox txtTopObject;
      private Weltador.Application.PlantDesign.CommonControls.Help.HelpLinkLabel helpLinkLabel1;
      private System.Windows.Forms.Label lblInvisible;
      private System.Windows.Forms.GroupBox groupBoxDesStatus;
      private System.Windows.Forms.GroupBox groupBoxTreeExportDesignStatus;
      private System.Windows.Forms.GroupBox groupBoxTrExOpSt;
      private System.Windows.Forms.GroupBox groupBoxOpStatus;
      private System.Windows.Forms.GroupBox groupBoxStructure;
      private System.Windows.Forms.GroupBox groupBoxTopNode;
      private System.Windows.Forms.Label labelTopObject;
      private System.Windows.Forms.Label labelClass;
      private System.Windows.Forms.Label labelDescription;
      private System.Windows.Forms.Label labelDescription2;
      private System.Windows.Forms.Label labelDescription3;
      private System.Windows.Forms.Label labelRemark1;
      private System.Windows.Forms.Label labelRemark2;
      private System.Windows.Forms.Label labelLongDesc;
      private System.Windows.Forms.Label labelSite;
      private System.Windows.Forms.Label labelObject;
      private System.Windows.Forms.RadioButton rbFreeLocational;
      private System.Windows.Forms.RadioButton rbFreeFunctional;
      private System.Windows.Forms.TabPage tpStatusMngmt;
      private System.Windows.Forms.CheckBox chkRedesign;
      private System.Windows.Forms.CheckBox chkEnableReDesign;
      private System.ComponentModel.Container components;

      #endregion

      #region constructor

      /// <summary>
      /// The help label is created inside InitializeComponent, so its Portlet can only be set after
      /// that call.
      /// </summary>
      public ExportDesignObjectConfiguration()
      {
         // This call is required by the Windows.Forms Designer.
         InitializeComponent();
         //HelpLinkLabel
         helpLinkLabel1.Portlet = "Object";
      }

      #endregion

      #region methods

      #region Dispose()
      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         // Only the components container is released here. The child controls are disposed by the
         // base UserControl.
         if( disposing )
         {
            if( components != null )
            {
               components.Dispose();
            }
         }
         base.Dispose( disposing );
      }
      #endregion

      #region InitializeComponent()
      /// <summary>
      /// See MS developer help for a description of the various operations.
      /// </summary>
      private void InitializeComponent()
      {
         this.DesignObjectTabPane = new System.Windows.Forms.TabControl();
         this.tpObjectFilter = new System.Windows.Forms.TabPage();
         this.lblInvisible = new System.Windows.Forms.Label();
         this.groupBoxOpStatus = new System.Windows.Forms.GroupBox();
         this.chkScrapped = new System.Windows.Forms.CheckBox();
         this.chkOutOfOperation = new System.Windows.Forms.CheckBox();
         this.chkInOperation = new System.Windows.Forms.CheckBox();
         this.chkPlannedForOp = new System.Windows.Forms.CheckBox();
         this.groupBoxDesStatus = new System.Windows.Forms.GroupBox();
         this.chkCompleted = new System.Windows.Forms.CheckBox();
         this.chkPlannedScrap = new System.Windows.Forms.CheckBox();
         this.chkUnderRedesign = new System.Windows.Forms.CheckBox();
         this.chkUnderDesign = new System.Windows.Forms.CheckBox();
         this.txtLongDescription = new System.Windows.Forms.TextBox();
         this.btnQuerySite = new System.Windows.Forms.Button();
         this.btnQueryClass = new System.Windows.Forms.Button();
         this.txtClass = new System.Windows.Forms.TextBox();
         this.txtDescription = new System.Windows.Forms.TextBox();
         this.txtDescription2 = new System.Windows.Forms.TextBox();
         this.txtSite = new System.Windows.Forms.TextBox();
         this.txtRemark2 = new System.Windows.Forms.TextBox();
         this.txtRemark1 = new System.Windows.Forms.TextBox();
         this.txtDescription3 = new System.Windows.Forms.TextBox();
         this.txtObject = new System.Windows.Forms.TextBox();
         this.labelDescription = new System.Windows.Forms.Label();
         this.labelDescription2 = new System.Windows.Forms.Label();
         this.labelDescription3 = new System.Windows.Forms.Label();
         this.labelRemark1 = new System.Windows.Forms.Label();
         this.labelRemark2 = new System.Windows.Forms.Label();
         this.labelLongDesc = new System.Windows.Forms.Label();
         this.labelSite = new System.Windows.Forms.Label();
         this.labelClass = new System.Windows.Forms.Label();
         this.labelObject = new System.Windows.Forms.Label();
         this.helpLinkLabel1 = new Weltador.Application.PlantDesign.CommonControls.Help.HelpLinkLabel();
         this.tpTreeExport = new System.Windows.Forms.TabPage();
         this.groupBoxTrExOpSt = new System.Windows.Forms.GroupBox();
         this.chkTreeExScrapped = new System.Windows.Forms.CheckBox();
         this.chkTreeExOutOfOp = new System.Windows.Forms.CheckBox();
         this.chkTreeExInOp = new System.Windows.Forms.CheckBox();
         this.chkTreeExPldForOp = new System.Windows.Forms.CheckBox();
         this.groupBoxTreeExportDesignStatus = new System.Windows.Forms.GroupBox();
         this.chkTreeExPldScrap = new System.Windows.Forms.CheckBox();
         this.chkTreeExReDes = new System.Windows.Forms.CheckBox();
         this.chkTreeExUndReDes = new System.Windows.Forms.CheckBox();
         this.chkTreeExUndDes = new System.Windows.Forms.CheckBox();
         this.groupBoxTopNode = new System.Windows.Forms.GroupBox();
         this.btnQueryTopObject = new System.Windows.Forms.Button();
         this.txtTopObject = new System.Windows.Forms.TextBox();
         this.labelTopObject = new System.Windows.Forms.Label();
         this.groupBoxStructure = new System.Windows.Forms.GroupBox();
         this.rbFreeLocational = new System.Windows.Forms.RadioButton();
         this.rbFreeFunctional = new System.Windows.Forms.RadioButton();
         this.chkTreeExport = new System.Windows.Forms.CheckBox();
         this.tpStatusMngmt = new System.Windows.Forms.TabPage();
         this.chkEnableReDesign = new System.Windows.Forms.CheckBox();
         this.chkRedesign = new System.Windows.Forms.CheckBox();
         this.DesignObjectTabPane.SuspendLayout();
         this.tpObjectFilter.SuspendLayout();
         this.groupBoxOpStatus.SuspendLayout();
         this.groupBoxDesStatus.SuspendLayout();
         this.tpTreeExport.SuspendLayout();
         this.groupBoxTrExOpSt.SuspendLayout();
         this.groupBoxTreeExportDesignStatus.SuspendLayout();
         this.groupBoxTopNode.SuspendLayout();
         this.groupBoxStructure.SuspendLayout();
         this.tpStatusMngmt.SuspendLayout();
         this.SuspendLayout();
         // 
         // DesignObjectTabPane
         // 
         this.DesignObjectTabPane.Controls.Add(this.tpObjectFilter);
         this.DesignObjectTabPane.Controls.Add(this.tpTreeExport);
         this.DesignObjectTabPane.Controls.Add(this.tpStatusMngmt);
         this.DesignObjectTabPane.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.DesignObjectTabPane.Location = new System.Drawing.Point(8, 0);
         this.DesignObjectTabPane.Name = "DesignObjectTabPane";
         this.DesignObjectTabPane.SelectedIndex = 0;
         this.DesignObjectTabPane.Size = new System.Drawing.Size(496, 384);
         this.DesignObjectTabPane.TabIndex = 0;
         // 
         // tpObjectFilter
         // 
         this.tpObjectFilter.Controls.Add(this.lblInvisible);
         this.tpObjectFilter.Controls.Add(this.groupBoxOpStatus);
         this.tpObjectFilter.Controls.Add(this.groupBoxDesStatus);
         this.tpObjectFilter.Controls.Add(this.txtLongDescription);
         this.tpObjectFilter.Controls.Add(this.btnQuerySite);
         this.tpObjectFilter.Controls.Add(this.btnQueryClass);
         this.tpObjectFilter.Controls.Add(this.txtClass);
         this.tpObjectFilter.Controls.Add(this.txtDescription);
         this.tpObjectFilter.Controls.Add(this.txtDescription2);
         this.tpObjectFilter.Controls.Add(this.txtSite);
         this.tpObjectFilter.Controls.Add(this.txtRemark2);
         this.tpObjectFilter.Controls.Add(this.txtRemark1);
         this.tpObjectFilter.Controls.Add(this.txtDescription3);
         this.tpObjectFilter.Controls.Add(this.txtObject);
         this.tpObjectFilter.Controls.Add(this.labelDescription);
         this.tpObjectFilter.Controls.Add(this.labelDescription2);
         this.tpObjectFilter.Controls.Add(this.labelDescription3);
         this.tpObjectFilter.Controls.Add(this.labelRemark1);
         this.tpObjectFilter.Controls.Add(this.labelRemark2);
         this.tpObjectFilter.Controls.Add(this.labelLongDesc);
         this.tpObjectFilter.Controls.Add(this.labelSite);
         this.tpObjectFilter.Controls.Add(this.labelClass);
         this.tpObjectFilter.Controls.Add(this.labelObject);
         this.tpObjectFilter.Controls.Add(this.helpLinkLabel1);
         this.tpObjectFilter.Location = new System.Drawing.Point(4, 22);
         this.tpObjectFilter.Name = "tpObjectFilter";
         this.tpObjectFilter.Size = new System.Drawing.Size(488, 358);
         this.tpObjectFilter.TabIndex = 0;
         this.tpObjectFilter.Text = "Object Filter";
         // 
         // lblInvisible
         // 
         this.lblInvisible.Location = new System.Drawing.Point(96, 8);
         this.lblInvisible.Name = "lblInvisible";
         this.lblInvisible.Size = new System.Drawing.Size(8, 16);
         this.lblInvisible.TabIndex = 47;
         // 
         // groupBoxOpStatus
         // 
         this.groupBoxOpStatus.Controls.Add(this.chkScrapped);
         this.groupBoxOpStatus.Controls.Add(this.chkOutOfOperation);
         this.groupBoxOpStatus.Controls.Add(this.chkInOperation);
         this.groupBoxOpStatus.Controls.Add(this.chkPlannedForOp);
         this.groupBoxOpStatus.Location = new System.Drawing.Point(256, 216);
         this.groupBoxOpStatus.Name = "groupBoxOpStatus";
         this.groupBoxOpStatus.Size = new System.Drawing.Size(200, 128);
         this.groupBoxOpStatus.TabIndex = 45;
         this.groupBoxOpStatus.TabStop = false;
         this.groupBoxOpStatus.Text = "Operational Status";
         // 
         // chkScrapped
         // 
         this.chkScrapped.Checked = true;
         this.chkScrapped.CheckState = System.Windows.Forms.CheckState.Checked;
         this.chkScrapped.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.chkScrapped.Location = new System.Drawing.Point(16, 96);
         this.chkScrapped.Name = "chkScrapped";
         this.chkScrapped.Size = new System.Drawing.Size(176, 24);
         this.chkScrapped.TabIndex = 3;
         this.chkScrapped.Text = "Scrapped";
         this.chkScrapped.CheckedChanged += new System.EventHandler(this.CheckedChanged);
         // 
         // chkOutOfOperation
         // 
         this.chkOutOfOperation.Checked = true;
         this.chkOutOfOperation.CheckState = System.Windows.Forms.CheckState.Checked;
         this.chkOutOfOperation.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.chkOutOfOperation.Location = new System.Drawing.Point(16, 72);
         this.chkOutOfOperation.Name = "chkOutOfOperation";
         this.chkOutOfOperation.Size = new System.Drawing.Size(176, 24);
         this.chkOutOfOperation.TabIndex = 2;
         this.chkOutOfOperation.Text = "Out Of Operation";
         this.chkOutOfOperation.CheckedChanged += new System.EventHandler(this.CheckedChanged);
         // 
         // chkInOperation
         // 
         this.chkInOperation.Checked = true;
         this.chkInOperation.CheckState = System.Windows.Forms.CheckState.Checked;
         this.chkInOperation.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.chkInOperation.Location = new System.Drawing.Point(16, 48);
         this.chkInOperation.Name = "chkInOperation";
         this.chkInOperation.Size = new System.Drawing.Size(176, 24);
         this.chkInOperation.TabIndex = 1;
         this.chkInOperation.Text = "In Operation";
         this.chkInOperation.CheckedChanged += new System.EventHandler(this.CheckedChanged);
         // 
         // chkPlannedForOp
         // 
         this.chkPlannedForOp.Checked = true;
         this.chkPlannedForOp.CheckState = System.Windows.Forms.CheckState.Checked;
         this.chkPlannedForOp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.chkPlannedForOp.Location = new System.Drawing.Point(16, 24);
         this.chkPlannedForOp.Name = "chkPlannedForOp";
         this.chkPlannedForOp.Size = new System.Drawing.Size(176, 24);
         this.chkPlannedForOp.TabIndex = 0;
         this.chkPlannedForOp.Text = "Planned For Operation";
         this.chkPlannedForOp.CheckedChanged += new System.EventHandler(this.CheckedChanged);
         // 
         // groupBoxDesStatus
         // 
         this.groupBoxDesStatus.Controls.Add(this.chkCompleted);
         this.groupBoxDesStatus.Controls.Add(this.chkPlannedScrap);
         this.groupBoxDesStatus.Controls.Add(this.chkUnderRedesign);
         this.groupBoxDesStatus.Controls.Add(this.chkUnderDesign);
         this.groupBoxDesStatus.Location = new System.Drawing.Point(8, 216);
         this.groupBoxDesStatus.Name = "groupBoxDesStatus";
         this.groupBoxDesStatus.Size = new System.Drawing.Size(200, 128);
         this.groupBoxDesStatus.TabIndex = 44;
         this.groupBoxDesStatus.TabStop = false;
         this.groupBoxDesStatus.Text = "Design Status";
         // 
         // chkCompleted
         // 
         this.chkCompleted.Checked = true;
         this.chkCompleted.CheckState = System.Windows.Forms.CheckState.Checked;
         this.chkCompleted.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.chkCompleted.Location = new System.Drawing.Point(16, 96);
         this.chkCompleted.Name = "chkCompleted";
         this.chkCompleted.Size = new System.Drawing.Size(176, 24);
         this.chkCompleted.TabIndex = 3;
         this.chkCompleted.Text = "Completed";
         this.chkCompleted.CheckedChanged += new System.EventHandler(this.CheckedChanged);
         // 
         // chkPlannedScrap
         // 
         this.chkPlannedScrap.Checked = true;
         this.chkPlannedScrap.CheckState = System.Windows.Forms.CheckState.Checked;
         this.chkPlannedScrap.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.chkPlannedScrap.Location = new System.Drawing.Point(16, 72);
         this.chkPlannedScrap.Name = "chkPlannedScrap";
         this.chkPlannedScrap.Size = new System.Drawing.Size(176, 24);
         this.chkPlannedScrap.TabIndex = 2;
         this.chkPlannedScrap.Text = "Planned For Scrap";
         this.chkPlannedScrap.CheckedChanged += new System.EventHandler(this.CheckedChanged);
         // 
         // chkUnderRedesign
         // 
         this.chkUnderRedesign.Checked = true;
         this.chkUnderRedesign.CheckState = System.Windows.Forms.CheckState.Checked;
         this.chkUnderRedesign.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.chkUnderRedesign.Location = new System.Drawing.Point(16, 48);
         this.chkUnderRedesign.Name = "chkUnderRedesign";
         this.chkUnderRedesign.Size = new System.Drawing.Size(176, 24);
         this.chkUnderRedesign.TabIndex = 1;
         this.chkUnderRedesign.Text = "Redesign";
         this.chkUnderRedesign.CheckedChanged += new System.EventHandler(this.CheckedChanged);
         // 
         // chkUnderDesign
         // 
         this.chkUnderDesign.Checked = true;
         this.chkUnderDesign.CheckState = System.Windows.Forms.CheckState.Checked;
         this.chkUnderDesign.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.chkUnderDesign.Location = new System.Drawing.Point(16, 24);
         this.chkUnderDesign.Name = "chkUnderDesign";
         this.chkUnderDesign.Size = new System.Drawing.Size(176, 24);
         this.chkUnderDesign.TabIndex = 0;
         this.chkUnderDesign.Text = "Under Design";
         this.chkUnderDesign.CheckedChanged += new System.EventHandler(this.CheckedChanged);
         // 
         // txtLongDescription
         // 
         this.txtLongDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.txtLongDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.txtLongDescription.Location = new System.Drawing.Point(256, 144);
         this.txtLongDescription.MaxLength = 2000;
         this.txtLongDescription.Multiline = true;
         this.txtLongDescription.Name = "txtLongDescription";
         this.txtLongDescription.Size = new System.Drawing.Size(200, 60);
         this.txtLongDescription.TabIndex = 43;
         this.txtLongDescription.TextChanged += new System.EventHandler(this.TextValueChanged);
         // 
         // btnQuerySite
         // 
         this.btnQuerySite.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.btnQuerySite.Location = new System.Drawing.Point(456, 104);
         this.btnQuerySite.Name = "btnQuerySite";
         this.btnQuerySite.Size = new System.Drawing.Size(24, 20);
         this.btnQuerySite.TabIndex = 42;
         this.btnQuerySite.Text = "...";
         this.btnQuerySite.Click += new System.EventHandler(this.btnQuerySite_Click);
         // 
         // btnQueryClass
         // 
         this.btnQueryClass.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.btnQueryClass.Location = new System.Drawing.Point(208, 64);
         this.btnQueryClass.Name = "btnQueryClass";
         this.btnQueryClass.Size = new System.Drawing.Size(24, 20);
         this.btnQueryClass.TabIndex = 28;
         this.btnQueryClass.Text = "...";
         this.btnQueryClass.Click += new System.EventHandler(this.btnQueryClass_Click);
         // 
         // txtClass
         // 
         this.txtClass.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.txtClass.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.txtClass.Location = new System.Drawing.Point(8, 64);
         this.txtClass.MaxLength = 40;
         this.txtClass.Name = "txtClass";
         this.txtClass.Size = new System.Drawing.Size(200, 21);
         this.txtClass.TabIndex = 25;
         this.txtClass.TextChanged += new System.EventHandler(this.TextValueChanged);
         // 
         // txtDescription
         // 
         this.txtDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.txtDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.txtDescription.Location = new System.Drawing.Point(8, 104);
         this.txtDescription.MaxLength = 40;
         this.txtDescription.Name = "txtDescription";
         this.txtDescription.Size = new System.Drawing.Size(200, 21);
         this.txtDescription.TabIndex = 30;
         this.txtDescription.TextChanged += new System.EventHandler(this.TextValueChanged);
         // 
         // txtDescription2
         // 
         this.txtDescription2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.txtDescription2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.txtDescription2.Location = new System.Drawing.Point(8, 144);
         this.txtDescription2.MaxLength = 40;
         this.txtDescription2.Name = "txtDescription2";
         this.txtDescription2.Size = new System.Drawing.Size(200, 21);
         this.txtDescription2.TabIndex = 32;
         this.txtDescription2.TextChanged += new System.EventHandler(this.TextValueChanged);
         // 
         // txtSite
         // 
         this.txtSite.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.txtSite.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.txtSite.Location = new System.Drawing.Point(256, 104);
         this.txtSite.MaxLength = 5;
         this.txtSite.Name = "txtSite";
         this.txtSite.Size = new System.Drawing.Size(200, 21);
         this.txtSite.TabIndex = 40;
         this.txtSite.TextChanged += new System.EventHandler(this.TextValueChanged);
         // 
         // txtRemark2
         // 
         this.txtRemark2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.txtRemark2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.txtRemark2.Location = new System.Drawing.Point(256, 64);
         this.txtRemark2.MaxLength = 80;
         this.txtRemark2.Name = "txtRemark2";
         this.txtRemark2.Size = new System.Drawing.Size(200, 21);
         this.txtRemark2.TabIndex = 37;
         this.txtRemark2.TextChanged += new System.EventHandler(this.TextValueChanged);
         // 
         // txtRemark1
         // 
         this.txtRemark1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.txtRemark1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.txtRemark1.Location = new System.Drawing.Point(256, 24);
         this.txtRemark1.MaxLength = 80;
         this.txtRemark1.Name = "txtRemark1";
         this.txtRemark1.Size = new System.Drawing.Size(200, 21);
         this.txtRemark1.TabIndex = 36;
         this.txtRemark1.TextChanged += new System.EventHandler(this.TextValueChanged);
         // 
         // txtDescription3
         // 
         this.txtDescription3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.txtDescription3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.txtDescription3.Location = new System.Drawing.Point(8, 184);
         this.txtDescription3.MaxLength = 40;
         this.txtDescription3.Name = "txtDescription3";
         this.txtDescription3.Size = new System.Drawing.Size(200, 21);
         this.txtDescription3.TabIndex = 33;
         this.txtDescription3.TextChanged += new System.EventHandler(this.TextValueChanged);
         // 
         // txtObject
         // 
         this.txtObject.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.txtObject.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.txtObject.Location = new System.Drawing.Point(8, 24);
         this.txtObject.MaxLength = 510;
         this.txtObject.Name = "txtObject";
         this.txtObject.Size = new System.Drawing.Size(200, 21);
         this.txtObject.TabIndex = 23;
         this.txtObject.TextChanged += new System.EventHandler(this.TextValueChanged);
         // 
         // labelDescription
         // 
         this.labelDescription.Location = new System.Drawing.Point(8, 88);
         this.labelDescription.Name = "labelDescription";
         this.labelDescription.Size = new System.Drawing.Size(200, 16);
         this.labelDescription.TabIndex = 38;
         this.labelDescription.Text = "Description ";
         // 
         // labelDescription2
         // 
         this.labelDescription2.Location = new System.Drawing.Point(8, 128);
         this.labelDescription2.Name = "labelDescription2";
         this.labelDescription2.Size = new System.Drawing.Size(200, 16);
         this.labelDescription2.TabIndex = 35;
         this.labelDescription2.Text = "Description 2 ";
         // 
         // labelDescription3
         // 
         this.labelDescription3.Location = new System.Drawing.Point(8, 168);
         this.labelDescription3.Name = "labelDescription3";
         this.labelDescription3.Size = new System.Drawing.Size(200, 16);
         this.labelDescription3.TabIndex = 34;
         this.labelDescription3.Text = "Description 3 ";
         // 
         // labelRemark1
         // 
         this.labelRemark1.Location = new System.Drawing.Point(256, 8);
         this.labelRemark1.Name = "labelRemark1";
         this.labelRemark1.Size = new System.Drawing.Size(192, 16);
         this.labelRemark1.TabIndex = 31;
         this.labelRemark1.Text = "Remark ";
         // 
         // labelRemark2
         // 
         this.labelRemark2.Location = new System.Drawing.Point(256, 48);
         this.labelRemark2.Name = "labelRemark2";
         this.labelRemark2.Size = new System.Drawing.Size(200, 16);
         this.labelRemark2.TabIndex = 29;
         this.labelRemark2.Text = "Remark 2 ";
         // 
         // labelLongDesc
         // 
         this.labelLongDesc.Location = new System.Drawing.Point(256, 128);
         this.labelLongDesc.Name = "labelLongDesc";
         this.labelLongDesc.Size = new System.Drawing.Size(200, 16);
         this.labelLongDesc.TabIndex = 27;
         this.labelLongDesc.Text = "Long Description ";
         // 
         // labelSite
         // 
         this.labelSite.Location = new System.Drawing.Point(256, 88);
         this.labelSite.Name = "labelSite";
         this.labelSite.Size = new System.Drawing.Size(200, 16);
         this.labelSite.TabIndex = 26;
         this.labelSite.Text = "Site ";
         // 
         // labelClass
         // 
         this.labelClass.Location = new System.Drawing.Point(8, 48);
         this.labelClass.Name = "labelClass";
         this.labelClass.Size = new System.Drawing.Size(200, 16);
         this.labelClass.TabIndex = 24;
         this.labelClass.Text = "Class ";
         // 
         // labelObject
         // 
         this.labelObject.Location = new System.Drawing.Point(8, 8);
         this.labelObject.Name = "labelObject";
         this.labelObject.Size = new System.Drawing.Size(200, 14);
         this.labelObject.TabIndex = 22;
         this.labelObject.Text = "Object ID ";
         // 
         // helpLinkLabel1
         // 
         this.helpLinkLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.helpLinkLabel1.Location = new System.Drawing.Point(464, 336);
         this.helpLinkLabel1.Name = "helpLinkLabel1";
         this.helpLinkLabel1.Size = new System.Drawing.Size(16, 8);
         this.helpLinkLabel1.TabIndex = 46;
         this.helpLinkLabel1.Visible = false;
         // 
         // tpTreeExport
         // 
         this.tpTreeExport.Controls.Add(this.groupBoxTrExOpSt);
         this.tpTreeExport.Controls.Add(this.groupBoxTreeExportDesignStatus);
         this.tpTreeExport.Controls.Add(this.groupBoxTopNode);
         this.tpTreeExport.Controls.Add(this.groupBoxStructure);
         this.tpTreeExport.Controls.Add(this.chkTreeExport);
         this.tpTreeExport.Location = new System.Drawing.Point(4, 22);
         this.tpTreeExport.Name = "tpTreeExport";
         this.tpTreeExport.Size = new System.Drawing.Size(488, 358);
         this.tpTreeExport.TabIndex = 1;
         this.tpTreeExport.Text = "Tree Export";
         // 
         // groupBoxTrExOpSt
         // 
         this.groupBoxTrExOpSt.Controls.Add(this.chkTreeExScrapped);
         this.groupBoxTrExOpSt.Controls.Add(this.chkTreeExOutOfOp);
         this.groupBoxTrExOpSt.Controls.Add(this.chkTreeExInOp);
         this.groupBoxTrExOpSt.Controls.Add(this.chkTreeExPldForOp);
         this.groupBoxTrExOpSt.Location = new System.Drawing.Point(264, 128);
         this.groupBoxTrExOpSt.Name = "groupBoxTrExOpSt";
         this.groupBoxTrExOpSt.Size = new System.Drawing.Size(200, 128);
         this.groupBoxTrExOpSt.TabIndex = 46;
         this.groupBoxTrExOpSt.TabStop = false;
         this.groupBoxTrExOpSt.Text = "Operational Status";
         // 
         // chkTreeExScrapped
         // 
         this.chkTreeExScrapped.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.chkTreeExScrapped.Location = new System.Drawing.Point(16, 96);
         this.chkTreeExScrapped.Name = "chkTreeExScrapped";
         this.chkTreeExScrapped.Size = new System.Drawing.Size(176, 24);
         this.chkTreeExScrapped.TabIndex = 3;
         this.chkTreeExScrapped.Text = "Scrapped";
         this.chkTreeExScrapped.CheckedChanged += new System.EventHandler(this.CheckedChanged);
         // 
         // chkTreeExOutOfOp
         // 
         this.chkTreeExOutOfOp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.chkTreeExOutOfOp.Location = new System.Drawing.Point(16, 72);
         this.chkTreeExOutOfOp.Name = "chkTreeExOutOfOp";
         this.chkTreeExOutOfOp.Size = new System.Drawing.Size(176, 24);
         this.chkTreeExOutOfOp.TabIndex = 2;
         this.chkTreeExOutOfOp.Text = "Out Of Operation";
         this.chkTreeExOutOfOp.CheckedChanged += new System.EventHandler(this.CheckedChanged);
         // 
         // chkTreeExInOp
         // 
         this.chkTreeExInOp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.chkTreeExInOp.Location = new System.Drawing.Point(16, 48);
         this.chkTreeExInOp.Name = "chkTreeExInOp";
         this.chkTreeExInOp.Size = new System.Drawing.Size(176, 24);
         this.chkTreeExInOp.TabIndex = 1;
         this.chkTreeExInOp.Text = "In Operation";
         this.chkTreeExInOp.CheckedChanged += new System.EventHandler(this.CheckedChanged);
         // 
         // chkTreeExPldForOp
         // 
         this.chkTreeExPldForOp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.chkTreeExPldForOp.Location = new System.Drawing.Point(16, 24);
         this.chkTreeExPldForOp.Name = "chkTreeExPldForOp";
         this.chkTreeExPldForOp.Size = new System.Drawing.Size(176, 24);
         this.chkTreeExPldForOp.TabIndex = 0;
         this.chkTreeExPldForOp.Text = "Planned For Operation";
         this.chkTreeExPldForOp.CheckedChanged += new System.EventHandler(this.CheckedChanged);
         // 
         // groupBoxTreeExportDesignStatus
         // 
         this.groupBoxTreeExportDesignStatus.Controls.Add(this.chkTreeExPldScrap);
         this.groupBoxTreeExportDesignStatus.Controls.Add(this.chkTreeExReDes);
         this.groupBoxTreeExportDesignStatus.Controls.Add(this.chkTreeExUndReDes);
         this.groupBoxTreeExportDesignStatus.Controls.Add(this.chkTreeExUndDes);
         this.groupBoxTreeExportDesignStatus.Location = new System.Drawing.Point(8, 128);
         this.groupBoxTreeExportDesignStatus.Name = "groupBoxTreeExportDesignStatus";
         this.groupBoxTreeExportDesignStatus.Size = new System.Drawing.Size(200, 128);
         this.groupBoxTreeExportDesignStatus.TabIndex = 45;
         this.groupBoxTreeExportDesignStatus.TabStop = false;
         this.groupBoxTreeExportDesignStatus.Text = "Design Status";
         // 
         // chkTreeExPldScrap
         // 
         this.chkTreeExPldScrap.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.chkTreeExPldScrap.Location = new System.Drawing.Point(16, 72);
         this.chkTreeExPldScrap.Name = "chkTreeExPldScrap";
         this.chkTreeExPldScrap.Size = new System.Drawing.Size(176, 24);
         this.chkTreeExPldScrap.TabIndex = 3;
         this.chkTreeExPldScrap.Text = "Planned for Scrap";
         this.chkTreeExPldScrap.CheckedChanged += new System.EventHandler(this.CheckedChanged);
         // 
         // chkTreeExReDes
         // 
         this.chkTreeExReDes.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.chkTreeExReDes.Location = new System.Drawing.Point(16, 48);
         this.chkTreeExReDes.Name = "chkTreeExReDes";
         this.chkTreeExReDes.Size = new System.Drawing.Size(176, 24);
         this.chkTreeExReDes.TabIndex = 2;
         this.chkTreeExReDes.Text = "Redesign";
         this.chkTreeExReDes.CheckedChanged += new System.EventHandler(this.CheckedChanged);
         // 
         // chkTreeExUndReDes
         // 
         this.chkTreeExUndReDes.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.chkTreeExUndReDes.Location = new System.Drawing.Point(16, 96);
         this.chkTreeExUndReDes.Name = "chkTreeExUndReDes";
         this.chkTreeExUndReDes.Size = new System.Drawing.Size(176, 24);
         this.chkTreeExUndReDes.TabIndex = 1;
         this.chkTreeExUndReDes.Text = "Completed";
         this.chkTreeExUndReDes.CheckedChanged += new System.EventHandler(this.CheckedChanged);
         // 
         // chkTreeExUndDes
         // 
         this.chkTreeExUndDes.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.chkTreeExUndDes.Location = new System.Drawing.Point(16, 24);
         this.chkTreeExUndDes.Name = "chkTreeExUndDes";
         this.chkTreeExUndDes.Size = new System.Drawing.Size(176, 24);
         this.chkTreeExUndDes.TabIndex = 0;
         this.chkTreeExUndDes.Text = "Under Design";
         this.chkTreeExUndDes.CheckedChanged += new System.EventHandler(this.CheckedChanged);
         // 
         // groupBoxTopNode
         // 
         this.groupBoxTopNode.Controls.Add(this.btnQueryTopObject);
         this.groupBoxTopNode.Controls.Add(this.txtTopObject);
         this.groupBoxTopNode.Controls.Add(this.labelTopObject);
         this.groupBoxTopNode.Location = new System.Drawing.Point(208, 40);
         this.groupBoxTopNode.Name = "groupBoxTopNode";
         this.groupBoxTopNode.Size = new System.Drawing.Size(256, 72);
         this.groupBoxTopNode.TabIndex = 2;
         this.groupBoxTopNode.TabStop = false;
         this.groupBoxTopNode.Text = "Top Node";
         // 
         // btnQueryTopObject
         // 
         this.btnQueryTopObject.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.btnQueryTopObject.Location = new System.Drawing.Point(216, 40);
         this.btnQueryTopObject.Name = "btnQueryTopObject";
         this.btnQueryTopObject.Size = new System.Drawing.Size(24, 20);
         this.btnQueryTopObject.TabIndex = 29;
         this.btnQueryTopObject.Text = "...";
         this.btnQueryTopObject.Click += new System.EventHandler(this.btnQueryTopObject_Click);
         // 
         // txtTopObject
         // 
         this.txtTopObject.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.txtTopObject.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.txtTopObject.Location = new System.Drawing.Point(16, 40);
         this.txtTopObject.Name = "txtTopObject";
         this.txtTopObject.Size = new System.Drawing.Size(200, 21);
         this.txtTopObject.TabIndex = 24;
         this.txtTopObject.TextChanged += new System.EventHandler(this.TextValueChanged);
         // 
         // labelTopObject
         // 
         this.labelTopObject.Location = new System.Drawing.Point(16, 24);
         this.labelTopObject.Name = "labelTopObject";
         this.labelTopObject.Size = new System.Drawing.Size(192, 16);
         this.labelTopObject.TabIndex = 25;
         this.labelTopObject.Text = "Top Object ";
         // 
         // groupBoxStructure
         // 
         this.groupBoxStructure.Controls.Add(this.rbFreeLocational);
         this.groupBoxStructure.Controls.Add(this.rbFreeFunctional);
         this.groupBoxStructure.Location = new System.Drawing.Point(8, 40);
         this.groupBoxStructure.Name = "groupBoxStructure";
         this.groupBoxStructure.Size = new System.Drawing.Size(184, 72);
         this.groupBoxStructure.TabIndex = 1;
         this.groupBoxStructure.TabStop = false;
         this.groupBoxStructure.Text = "Structure";
         // 
         // rbFreeLocational
         // 
         this.rbFreeLocational.Location = new System.Drawing.Point(16, 40);
         this.rbFreeLocational.Name = "rbFreeLocational";
         this.rbFreeLocational.Size = new System.Drawing.Size(160, 24);
         this.rbFreeLocational.TabIndex = 1;
         this.rbFreeLocational.Text = "Free Locational";
         this.rbFreeLocational.CheckedChanged += new System.EventHandler(this.ButtonPressed);
         // 
         // rbFreeFunctional
         // 
         this.rbFreeFunctional.Location = new System.Drawing.Point(16, 16);
         this.rbFreeFunctional.Name = "rbFreeFunctional";
         this.rbFreeFunctional.Size = new System.Drawing.Size(160, 24);
         this.rbFreeFunctional.TabIndex = 0;
         this.rbFreeFunctional.Text = "Free Functional";
         this.rbFreeFunctional.CheckedChanged += new System.EventHandler(this.ButtonPressed);
         // 
         // chkTreeExport
         // 
         this.chkTreeExport.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.chkTreeExport.Location = new System.Drawing.Point(8, 8);
         this.chkTreeExport.Name = "chkTreeExport";
         this.chkTreeExport.Size = new System.Drawing.Size(248, 24);
         this.chkTreeExport.TabIndex = 0;
         this.chkTreeExport.Text = "Tree Export";
         this.chkTreeExport.CheckStateChanged += new System.EventHandler(this.chkTreeExport_CheckStateChanged);
         // 
         // tpStatusMngmt
         // 
         this.tpStatusMngmt.Controls.Add(this.chkEnableReDesign);
         this.tpStatusMngmt.Location = new System.Drawing.Point(4, 22);
         this.tpStatusMngmt.Name = "tpStatusMngmt";
         this.tpStatusMngmt.Size = new System.Drawing.Size(488, 358);
         this.tpStatusMngmt.TabIndex = 2;
         this.tpStatusMngmt.Text = "Status Management";
         // 
         // chkEnableReDesign
         // 
         this.chkEnableReDesign.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.chkEnableReDesign.Location = new System.Drawing.Point(8, 8);
         this.chkEnableReDesign.Name = "chkEnableReDesign";
         this.chkEnableReDesign.Size = new System.Drawing.Size(472, 24);
         this.chkEnableReDesign.TabIndex = 0;
         this.chkEnableReDesign.Text = "set design status to ReDesign for exported objects (where possible)";
         this.chkEnableReDesign.CheckedChanged += new System.EventHandler(this.chkEnableReDesign_CheckedChanged);
         // 
         // chkRedesign
         // 
         this.chkRedesign.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.chkRedesign.Location = new System.Drawing.Point(0, 0);
         this.chkRedesign.Name = "chkRedesign";
         this.chkRedesign.Size = new System.Drawing.Size(104, 24);
         this.chkRedesign.TabIndex = 0;
         // 
         // ExportDesignObjectConfiguration
         // 
         this.Controls.Add(this.DesignObjectTabPane);
         this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.Name = "ExportDesignObjectConfiguration";
         this.Size = new System.Drawing.Size(512, 392);
         this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ExportDesignObjectConfiguration_HelpRequested);
         this.DesignObjectTabPane.ResumeLayout(false);
         this.tpObjectFilter.ResumeLayout(false);
         this.tpObjectFilter.PerformLayout();
         this.groupBoxOpStatus.ResumeLayout(false);
         this.groupBoxDesStatus.ResumeLayout(false);
         this.tpTreeExport.ResumeLayout(false);
         this.groupBoxTrExOpSt.ResumeLayout(false);
         this.groupBoxTreeExportDesignStatus.ResumeLayout(false);
         this.groupBoxTopNode.ResumeLayout(false);
         this.groupBoxTopNode.PerformLayout();
         this.groupBoxStructure.ResumeLayout(false);
         this.tpStatusMngmt.ResumeLayout(false);
         this.ResumeLayout(false);

      }
      #endregion

      #region InitializePropertyValues
      /// <summary>
      /// Loads every control from the job when editable is true. Otherwise it blanks and locks the
      /// controls and falls back to "everything checked" defaults. The save flag is held false for
      /// the whole run, so none of the CheckedChanged or TextChanged events raised here reach the
      /// job.
      /// </summary>
      public void InitializePropertyValues(bool editable)
      {
         // Must come before any control assignment below. Otherwise each assignment would write
         // its value straight back into the job.
         save = false;
         if (editable)
         {
            // Each text box maps to one EXPORT/OBJECT property key. The same key is written back
            // in TextValueChanged, so the two lists must stay in step.
            txtObject.Text = jobDriver.GetJobPropertyValue("EXPORT", "OBJECT", "OBJECT"); 
            txtObject.ReadOnly = false;
            txtClass.Text = jobDriver.GetJobPropertyValue("EXPORT", "OBJECT", "CLASS"); 
            txtClass.ReadOnly = false;
            txtDescription.Text = jobDriver.GetJobPropertyValue("EXPORT", "OBJECT", "DESCRIPTION"); 
            txtDescription.ReadOnly = false;
            txtDescription2.Text = jobDriver.GetJobPropertyValue("EXPORT", "OBJECT", "DESCRIPTION2"); 
            txtDescription2.ReadOnly = false;
            txtDescription3.Text = jobDriver.GetJobPropertyValue("EXPORT", "OBJECT", "DESCRIPTION3"); 
            txtDescription3.ReadOnly = false;
            txtRemark1.Text = jobDriver.GetJobPropertyValue("EXPORT", "OBJECT", "REMARK1"); 
            txtRemark1.ReadOnly = false;
            txtRemark2.Text = jobDriver.GetJobPropertyValue("EXPORT", "OBJECT", "REMARK2"); 
            txtRemark2.ReadOnly = false;
            txtSite.Text = jobDriver.GetJobPropertyValue("EXPORT", "OBJECT", "SITE"); 
            txtSite.ReadOnly = false;
            txtLongDescription.Text = jobDriver.GetJobPropertyValue("EXPORT", "OBJECT", "LONG_DESCRIPTION"); 
            txtLongDescription.ReadOnly = false;

            // Checked treats an unset (empty) property as true. A new job therefore starts with
            // every design and operational status included.
            chkUnderDesign.Checked = this.Checked(jobDriver.GetJobPropertyValue("EXPORT", "OBJECT", "UNDER_DESIGN")); 
            chkUnderDesign.Enabled = true;
            chkUnderRedesign.Checked = this.Checked(jobDriver.GetJobPropertyValue("EXPORT", "OBJECT", "UNDER_REDESIGN")); 
            chkUnderRedesign.Enabled = true;
            chkPlannedScrap.Checked = this.Checked(jobDriver.GetJobPropertyValue("EXPORT", "OBJECT", "PLANNED_FOR_SCRAP")); 
            chkPlannedScrap.Enabled = true;
            chkCompleted.Checked = this.Checked(jobDriver.GetJobPropertyValue("EXPORT", "OBJECT", "COMPLETED")); 
            chkCompleted.Enabled = true;
            chkPlannedForOp.Checked = this.Checked(jobDriver.GetJobPropertyValue("EXPORT", "OBJECT", "PLANNED_FOR_OP")); 
            chkPlannedForOp.Enabled = true;
            chkInOperation.Checked = this.Checked(jobDriver.GetJobPropertyValue("EXPORT", "OBJECT", "IN_OPERATION")); 
            chkInOperation.Enabled = true;
            chkOutOfOperation.Checked = this.Checked(jobDriver.GetJobPropertyValue("EXPORT", "OBJECT", "OUT_OF_OPERATION")); 
            chkOutOfOperation.Enabled = true;
            chkScrapped.Checked = this.Checked(jobDriver.GetJobPropertyValue("EXPORT", "OBJECT", "SCRAPPED")); 
            chkScrapped.Enabled = true;

            // The redesign switch uses CheckedIfSet instead, so an unset property means off.
            chkEnableReDesign.Checked = this.CheckedIfSet(jobDriver.GetJobPropertyValue("EXPORT", "OBJECT", "RE_DESIGN"));
            chkEnableReDesign.Enabled = true;

            txtTopObject.Text = jobDriver.GetJobPropertyValue("EXPORT", "OBJECT", "TOP_OBJECT"); 
            txtTopObject.ReadOnly = false;

            // The tree export boxes get values here but are not enabled. SetTreeExportState
            // decides their enabled state through the tree export check box.
            chkTreeExUndDes.Checked = this.Checked(jobDriver.GetJobPropertyValue("EXPORT", "OBJECT", "TREE_EXPORT_UNDER_DESIGN")); 
            // The box captioned "Completed" in the designer reads and writes the
            // TREE_EXPORT_COMPLETED key.
            chkTreeExUndReDes.Checked = this.Checked(jobDriver.GetJobPropertyValue("EXPORT", "OBJECT", "TREE_EXPORT_COMPLETED")); 
            chkTreeExReDes.Checked = this.Checked(jobDriver.GetJobPropertyValue("EXPORT", "OBJECT", "TREE_EXPORT_REDESIGN")); 
            chkTreeExPldScrap.Checked = this.Checked(jobDriver.GetJobPropertyValue("EXPORT", "OBJECT", "TREE_EXPORT_PLANNED_FOR_SCRAP")); 
            chkTreeExPldForOp.Checked = this.Checked(jobDriver.GetJobPropertyValue("EXPORT", "OBJECT", "TREE_EXPORT_PLANNED_FOR_OP")); 
            chkTreeExInOp.Checked = this.Checked(jobDriver.GetJobPropertyValue("EXPORT", "OBJECT", "TREE_EXPORT_IN_OPERATION")); 
            chkTreeExOutOfOp.Checked = this.Checked(jobDriver.GetJobPropertyValue("EXPORT", "OBJECT", "TREE_EXPORT_OUT_OF_OPERATION")); 
            chkTreeExScrapped.Checked = this.Checked(jobDriver.GetJobPropertyValue("EXPORT", "OBJECT", "TREE_EXPORT_SCRAPPED")); 

            // Any STRUCTURE value other than exactly "FREE_FUNCTIONAL" selects the locational
            // button, an empty value included.
            if( jobDriver.GetJobPropertyValue("EXPORT", "OBJECT", "STRUCTURE").Equals("FREE_FUNCTIONAL")) 
               rbFreeFunctional.Checked = true;
            else
               rbFreeLocational.Checked = true;
         } 
         else
         {
            // Read-only mode clears the text criteria. Since save is false, the job's stored
            // values stay as they are.
            txtObject.Text = "";
            txtObject.ReadOnly = true;
            txtClass.Text = "";
            txtClass.ReadOnly = true;
            txtDescription.Text = "";
            txtDescription.ReadOnly = true;
            txtDescription2.Text = "";
            txtDescription2.ReadOnly = true;
            txtDescription3.Text = "";
            txtDescription3.ReadOnly = true;
            txtRemark1.Text = "";
            txtRemark1.ReadOnly = true;
            txtRemark2.Text = "";
            txtRemark2.ReadOnly = true;
            txtSite.Text = "";
            txtSite.ReadOnly = true;
            txtLongDescription.Text = "";
            txtLongDescription.ReadOnly = true;

            // The status boxes show checked and disabled, which matches what Checked returns for
            // unset properties.
            chkUnderDesign.Checked = true; 
            chkUnderDesign.Enabled = false;
            chkUnderRedesign.Checked = true; 
            chkUnderRedesign.Enabled = false;
            chkPlannedScrap.Checked = true; 
            chkPlannedScrap.Enabled = false;
            chkCompleted.Checked = true; 
            chkCompleted.Enabled = false;
            chkPlannedForOp.Checked = true; 
            chkPlannedForOp.Enabled = false;
            chkInOperation.Checked = true; 
            chkInOperation.Enabled = false;
            chkOutOfOperation.Checked = true; 
            chkOutOfOperation.Enabled = false;
            chkScrapped.Checked = true; 
            chkScrapped.Enabled = false;

            // The redesign switch shows off and locked, which matches CheckedIfSet on an unset
            // property.
            chkEnableReDesign.Checked = false;
            chkEnableReDesign.Enabled = false;

            
            // These boxes are left enabled here. SetTreeExportState(false) below disables every
            // control on the tree export page.
            chkTreeExUndDes.Checked = true;
            chkTreeExUndReDes.Checked = true;
            chkTreeExReDes.Checked = true;
            chkTreeExPldScrap.Checked = true;
            chkTreeExPldForOp.Checked = true;
            chkTreeExInOp.Checked = true;
            chkTreeExOutOfOp.Checked = true;
            chkTreeExScrapped.Checked = true;

            // Clearing both radio buttons leaves no structure selected in read-only mode.
            rbFreeFunctional.Checked = false;
            rbFreeLocational.Checked = false;
         }
         // Runs while save is still false. In editable mode it drives
         // chkTreeExport_CheckStateChanged, which enables or disables the two pages.
         SetTreeExportState(editable);
         // From here on, user edits are written to the job.
         save = true;
      }
      #endregion

      /// <summary>
      /// Parses a stored flag, with empty meaning true. Examples: "" gives true, "True" gives true,
      /// "False" gives false. Any other non-empty text makes bool.Parse throw FormatException.
      /// </summary>
      private bool Checked(string state)
      {
            return state.Length.Equals(0) || bool.Parse(state);
      }

      /// <summary>
      /// Mirror of Checked with empty meaning false. Examples: "" gives false, "True" gives true,
      /// "False" gives false.
      /// </summary>
      private bool CheckedIfSet(string state)
      {
         return !state.Length.Equals(0) && bool.Parse(state);
      }

      /// <summary>
      /// In editable mode it sets the tree export box from the TREE_EXPORT property, and its
      /// CheckStateChanged handler then switches the pages. In read-only mode it just disables the
      /// tree export page.
      /// </summary>
      private void SetTreeExportState(bool editable)
      {
         if(editable == true)
         {
            // Forcing Indeterminate first makes the Checked or Unchecked assignment below a real
            // change. Each CheckStateChanged that fires along the way is handled; the
            // Indeterminate state falls through both branches of the handler, and the final
            // Checked or Unchecked one enables or disables the pages. Without this step the
            // handler would not run when the box already held the target state.
            chkTreeExport.CheckState = CheckState.Indeterminate;
            string value = jobDriver.GetJobPropertyValue("EXPORT", "OBJECT", "TREE_EXPORT");
            // Only the exact text "True" turns tree export on. Empty, "False", "true" or anything
            // else leads to Unchecked.
            if(!value.Length.Equals(0) && value.Equals("True"))
            {
               chkTreeExport.CheckState = CheckState.Checked;

            }
            else
            {
               chkTreeExport.CheckState = CheckState.Unchecked;
            }
         }
         else
         {
            // Every control on the tree export page is disabled, the tree export box included, so
            // the user cannot switch modes here.
            for(int i = 0; i < tpTreeExport.Controls.Count; i++)
            {
               tpTreeExport.Controls[i].Enabled = false;
            }
         }
      }

      #region Events

      #region ExportDesignObjectConfiguration_HelpRequested

      /// <summary>
      /// F1 anywhere in the control opens the help page chosen by helpLinkLabel1, using the
      /// Portlet, BaseURL and Translator set on it.
      /// </summary>
      private void ExportDesignObjectConfiguration_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
      {
         helpLinkLabel1.LoadHelpPage(this);
         // Marks the request as handled so it is not passed on to parent controls.
         hlpevent.Handled = true;
      }

      #endregion

      #region jobDriver_CurrentJobSaved
      /// <summary>
      /// Subscribed in the JobDriver setter. After the job is saved, the object box is refilled
      /// with whatever the job now holds for OBJECT. With save true, this assignment passes through
      /// TextValueChanged and writes the value back.
      /// </summary>
      private void jobDriver_CurrentJobSaved(object sender, System.EventArgs e)
      {
         txtObject.Text = jobDriver.GetJobPropertyValue("EXPORT", "OBJECT", "OBJECT");
      }
      #endregion

      #region btnQueryClass_Click
      /// <summary>
      /// Shows the classes for the job's standard and merges the chosen class into txtClass. A
      /// STANDARD property that is not a number, an empty one included, makes double.Parse throw
      /// FormatException, which the catch below turns into a warning.
      /// </summary>
      private void btnQueryClass_Click(object sender, System.EventArgs e)
      {
         MigrationDriver tbihandler = new MigrationDriver(jobDriver.Connection);
         PlantClassTable classTable;
         PlantClass classAttributes;
         try{
         // The class query takes the standard as a double key, so the stored standard text must
         // parse as a number.
         double StdKey = double.Parse(jobDriver.GetJobPropertyValue("EXPORT", "STANDARD", "STANDARD"));
         classAttributes = new PlantClass();
         classAttributes.StdSq.SetValue(StdKey);
         // Fixed value passed to the query as the shown code sets it; its meaning is defined by
         // PlantClass.
         classAttributes.Obj.SetValue("1");
         // When the query returns null, an empty table is used, so the dialog still opens with no
         // rows.
         classTable = (tbihandler.ClassDriver.QueryClass(classAttributes)== null) ? new PlantClassTable() : tbihandler.ClassDriver.QueryClass(classAttributes);
         LOVDialog lovDialog = new LOVDialog(classTable, BusinessObjectType.Class);
         lovDialog.Translator = translator;
         if(lovDialog.ShowDialog() == DialogResult.OK)
         {
            classParameters = lovDialog.BusinessObjectParameters;
            // Merge rule, also used for site and top object: an empty box takes the pick, a
            // selection is replaced by the pick, otherwise ";" and the pick are appended. Example:
            // "PUMP" with no selection and "VALVE" picked gives "PUMP;VALVE". With "PUMP" fully
            // selected, the result is "VALVE".
            if(!txtClass.Text.Length.Equals(0))
            {
               if(txtClass.SelectionLength != 0)
               {
                  int selectionstart = txtClass.SelectionStart;
                  txtClass.Text = txtClass.Text.Remove(selectionstart, txtClass.SelectionLength).Insert(selectionstart ,classParameters["CLASS"].ToString());
               }
               else
               {
                  txtClass.AppendText(";" + classParameters["CLASS"].ToString());
               }
            }
            else
            {
               txtClass.Text = classParameters["CLASS"].ToString();
            }
            // Writes CLASS explicitly. When save is true, the text change above has already stored
            // the same value through TextValueChanged.
            jobDriver.SetJobPropertyValue("EXPORT", "OBJECT", "CLASS", txtClass.Text);
         }
         }
         catch(System.FormatException)
         {
            // Reached only when FormatException is raised inside the try, in practice when the
            // standard does not parse.
            MessageBox.Show(this, translator.LoadString("TEXT_INFO_INVALID_STD"),translator.LoadString("TEXT_ERROR_MSG"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
         }
      }
      #endregion

      #region btnQuerySite_Click
      /// <summary>
      /// Shows the sites the current user may use and merges the chosen site into txtSite by the
      /// same rule as the class button. No standard is needed here.
      /// </summary>
      private void btnQuerySite_Click(object sender, System.EventArgs e)
      {
         MigrationDriver tbihandler = new MigrationDriver(jobDriver.Connection);
         // The site list comes from the object driver on the job's connection, without any filter
         // from this control.
         ElredorDataTable userAllowedSitesTable = tbihandler.ObjectDriver.GetUserAllowedSites();
         LOVDialog lovDialog = new LOVDialog(userAllowedSitesTable,BusinessObjectType.UserAllowedSites);
         lovDialog.Translator = translator;
         if(lovDialog.ShowDialog() == DialogResult.OK)
         {
            siteParameters = lovDialog.BusinessObjectParameters;
            // Example: site box "A1", no selection, "B2" picked gives "A1;B2". An empty box just
            // takes "B2".
            if(!txtSite.Text.Length.Equals(0))
            {
               if(txtSite.SelectionLength != 0)
               {
                  int selectionstart = txtSite.SelectionStart;
                  txtSite.Text = txtSite.Text.Remove(selectionstart, txtSite.SelectionLength).Insert(selectionstart ,siteParameters["USER_ALLOWED_SITE"].ToString());
               }
               else
               {                 
                  txtSite.AppendText(";" + siteParameters["USER_ALLOWED_SITE"].ToString());
               }
            }
            else
            {
               txtSite.Text = siteParameters["USER_ALLOWED_SITE"].ToString();
            }

            jobDriver.SetJobPropertyValue("EXPORT", "OBJECT", "SITE", txtSite.Text);
         }
      }
      #endregion

      #region btnQueryTopObject_Click
      /// <summary>
      /// Lists design objects for the job's standard and plant and merges the pick into
      /// txtTopObject. The dialog opens only when the job has both a STANDARD and a PLANT_NAME
      /// value; the query itself is given the STANDARD and PLANT properties.
      /// </summary>
      private void btnQueryTopObject_Click(object sender, System.EventArgs e)
      {
         // Both checks compare against the empty string. With either value missing, an information
         // box is shown and no query is run.
         if((!jobDriver.GetJobPropertyValue("EXPORT", "STANDARD", "STANDARD").Equals("")) && (!jobDriver.GetJobPropertyValue("EXPORT", "PLANT", "PLANT_NAME").Equals("")))
         {
            MigrationDriver tbihandler = new MigrationDriver(jobDriver.Connection);
            PlantObjectTable objectTable = tbihandler.ObjectDriver.QueryObjects(jobDriver.GetJobPropertyValue("EXPORT", "STANDARD", "STANDARD"), jobDriver.GetJobPropertyValue("EXPORT", "PLANT", "PLANT"));
            LOVDialog lovDialog = new LOVDialog(objectTable, BusinessObjectType.DesignObject);
            lovDialog.Translator = translator;
            if(lovDialog.ShowDialog() == DialogResult.OK)
            {
               objectParameters = lovDialog.BusinessObjectParameters;
               // An empty box simply takes the chosen object's "OBJECT" value.
               if(txtTopObject.Text.Length.Equals(0))
               {
                  txtTopObject.Text = objectParameters["OBJECT"].ToString();
               }
               else
               {
                  if(!txtTopObject.Text.Length.Equals(0))
                  {
                     if(!txtTopObject.SelectedText.Length.Equals(0))
                     {
                        int selectionstart = txtTopObject.SelectionStart;
                        txtTopObject.Text = txtTopObject.Text.Remove(selectionstart, txtTopObject.SelectionLength).Insert(selectionstart, objectParameters["OBJECT"].ToString());
                     }
                     else
                     {
                        // With no text selected, the pick is appended after a ";". Example: "TOP1"
                        // and pick "TOP2" give "TOP1;TOP2".
                        txtTopObject.Text = txtTopObject.Text + ";" + objectParameters["OBJECT"].ToString();
                     }
                  }
                  else
                  {
                     txtTopObject.Text = txtTopObject.Text + ";" + objectParameters["OBJECT"].ToString();
                  }
               }
               // Stores the merged list as TOP_OBJECT, even if TextValueChanged has already done
               // so.
               jobDriver.SetJobPropertyValue("EXPORT", "OBJECT", "TOP_OBJECT", txtTopObject.Text);
            }

         }
         else
         {
            // Shown when the standard or plant name is empty, telling the user to pick them first.
            MessageBox.Show(translator.LoadString("TEXT_INFO_INVALID_STD_PLANT"),translator.LoadString("TEXT_INFO_SELECT_STD_PLANT"), MessageBoxButtons.OK, MessageBoxIcon.Information);   
         }
      }
      #endregion

      #region TextValueChanged
      /// <summary>
      /// Shared TextChanged handler for every text box. It picks the property key from the sender's
      /// Name, and a name not listed is ignored. It fires for typing and for programmatic
      /// assignments alike, which is why the save check matters.
      /// </summary>
      private void TextValueChanged(object sender, System.EventArgs e)
      {
         TextBox textbox = (TextBox)sender;
         // False during InitializePropertyValues, so loading values from the job does not write
         // them back.
         if(save)
         {
            switch(textbox.Name)
            {
               case "txtObject" :
                  // The object criterion is stored in upper case, while the box keeps the text as
                  // typed until jobDriver_CurrentJobSaved reloads it.
                  jobDriver.SetJobPropertyValue("EXPORT", "OBJECT", "OBJECT", txtObject.Text.ToUpper());
                  break;
               case "txtClass" : 
                  jobDriver.SetJobPropertyValue("EXPORT", "OBJECT", "CLASS", txtClass.Text);
                  break;
               case "txtDescription" :
                  jobDriver.SetJobPropertyValue("EXPORT", "OBJECT", "DESCRIPTION", txtDescription.Text);
                  break;
               case "txtDescription2" :
                  jobDriver.SetJobPropertyValue("EXPORT", "OBJECT", "DESCRIPTION2", txtDescription2.Text);
                  break;
               case "txtDescription3" :
                  jobDriver.SetJobPropertyValue("EXPORT", "OBJECT", "DESCRIPTION3", txtDescription3.Text);
                  break; 
               case "txtRemark1" : 
                  jobDriver.SetJobPropertyValue("EXPORT", "OBJECT", "REMARK1", txtRemark1.Text);
                  break; 
               case "txtRemark2" : 
                  jobDriver.SetJobPropertyValue("EXPORT", "OBJECT", "REMARK2", txtRemark2.Text);
                  break; 
               case "txtSite" : 
                  jobDriver.SetJobPropertyValue("EXPORT", "OBJECT", "SITE", txtSite.Text);
                  break; 
               case "txtLongDescription" :
                  jobDriver.SetJobPropertyValue("EXPORT", "OBJECT", "LONG_DESCRIPTION", txtLongDescription.Text);
                  break;  
               case "txtTopObject" : 
                  jobDriver.SetJobPropertyValue("EXPORT", "OBJECT", "TOP_OBJECT", txtTopObject.Text);
                  break; 
            }
         }
      }
      #endregion

      #region CheckedChanged
      /// <summary>
      /// Shared CheckedChanged handler for the sixteen status boxes. It stores each state as "True"
      /// or "False", the form that Checked parses on the next load. The tree export box and the
      /// redesign box have their own handlers.
      /// </summary>
      private void CheckedChanged(object sender, System.EventArgs e)
      {
         CheckBox c = (CheckBox) sender;
         if(save)
         {
            switch (c.Name)
            {
               case "chkUnderDesign": jobDriver.SetJobPropertyValue("EXPORT", "OBJECT", "UNDER_DESIGN", chkUnderDesign.Checked.ToString()); break;
               case "chkUnderRedesign": jobDriver.SetJobPropertyValue("EXPORT", "OBJECT", "UNDER_REDESIGN", chkUnderRedesign.Checked.ToString()); break;
               case "chkPlannedScrap": jobDriver.SetJobPropertyValue("EXPORT", "OBJECT", "PLANNED_FOR_SCRAP", chkPlannedScrap.Checked.ToString()); break;
               case "chkCompleted": jobDriver.SetJobPropertyValue("EXPORT", "OBJECT", "COMPLETED", chkCompleted.Checked.ToString()); break;
               case "chkPlannedForOp": jobDriver.SetJobPropertyValue("EXPORT", "OBJECT", "PLANNED_FOR_OP", chkPlannedForOp.Checked.ToString()); break;
               case "chkInOperation": jobDriver.SetJobPropertyValue("EXPORT", "OBJECT", "IN_OPERATION", chkInOperation.Checked.ToString()); break;
               case "chkOutOfOperation": jobDriver.SetJobPropertyValue("EXPORT", "OBJECT", "OUT_OF_OPERATION", chkOutOfOperation.Checked.ToString()); break;
               case "chkScrapped": jobDriver.SetJobPropertyValue("EXPORT", "OBJECT", "SCRAPPED", chkScrapped.Checked.ToString()); break;

               case "chkTreeExUndDes": jobDriver.SetJobPropertyValue("EXPORT", "OBJECT", "TREE_EXPORT_UNDER_DESIGN", chkTreeExUndDes.Checked.ToString()); break;
               // The "Completed" box on the tree export page writes TREE_EXPORT_COMPLETED, which
               // is the key InitializePropertyValues reads for it.
               case "chkTreeExUndReDes": jobDriver.SetJobPropertyValue("EXPORT", "OBJECT", "TREE_EXPORT_COMPLETED", chkTreeExUndReDes.Checked.ToString()); break;
               case "chkTreeExReDes": jobDriver.SetJobPropertyValue("EXPORT", "OBJECT", "TREE_EXPORT_REDESIGN", chkTreeExReDes.Checked.ToString()); break;
               case "chkTreeExPldScrap": jobDriver.SetJobPropertyValue("EXPORT", "OBJECT", "TREE_EXPORT_PLANNED_FOR_SCRAP", chkTreeExPldScrap.Checked.ToString()); break;
               case "chkTreeExPldForOp": jobDriver.SetJobPropertyValue("EXPORT", "OBJECT", "TREE_EXPORT_PLANNED_FOR_OP", chkTreeExPldForOp.Checked.ToString()); break;
               case "chkTreeExInOp": jobDriver.SetJobPropertyValue("EXPORT", "OBJECT", "TREE_EXPORT_IN_OPERATION", chkTreeExInOp.Checked.ToString()); break;
               case "chkTreeExOutOfOp": jobDriver.SetJobPropertyValue("EXPORT", "OBJECT", "TREE_EXPORT_OUT_OF_OPERATION", chkTreeExOutOfOp.Checked.ToString()); break;
               case "chkTreeExScrapped": jobDriver.SetJobPropertyValue("EXPORT", "OBJECT", "TREE_EXPORT_SCRAPPED", chkTreeExScrapped.Checked.ToString()); break;
            }
         }
      }
      #endregion

      #region ButtonPressed
      /// <summary>
      /// CheckedChanged handler for both structure radio buttons. It writes the sender's structure
      /// value without looking at whether that button is now checked or unchecked. Switching
      /// buttons raises this handler for both of them.
      /// </summary>
      private void ButtonPressed(object sender, System.EventArgs e)
      {
         RadioButton radiobutton = (RadioButton) sender;
         if(save)
         {
            switch (radiobutton.Name)
            {
               case "rbFreeFunctional": jobDriver.SetJobPropertyValue("EXPORT", "OBJECT", "STRUCTURE", "FREE_FUNCTIONAL"); break;
               case "rbFreeLocational": jobDriver.SetJobPropertyValue("EXPORT", "OBJECT", "STRUCTURE", "FREE_LOCATIONAL"); break;
            }
         }
      }
      #endregion

      #region chkTreeExport_CheckStateChanged
      /// <summary>
      /// Switches between the two export modes. Checked disables the object filter page and enables
      /// the tree export page. Unchecked does the opposite. The Indeterminate state set by
      /// SetTreeExportState changes nothing. This handler does not look at save; it compares
      /// against the stored value instead.
      /// </summary>
      private void chkTreeExport_CheckStateChanged(object sender, System.EventArgs e)
      {
         
         // The current stored value lets the writes below happen only on a real change, so loading
         // the job does not rewrite TREE_EXPORT.
         string value = jobDriver.GetJobPropertyValue("EXPORT", "OBJECT", "TREE_EXPORT"); ;

         if(chkTreeExport.CheckState.Equals(CheckState.Checked))
         {
            // Stores "True", the exact text SetTreeExportState tests for.
            if(value != "True")
               jobDriver.SetJobPropertyValue("EXPORT", "OBJECT", "TREE_EXPORT", true.ToString());
            // Every control on the object filter page is disabled, including text boxes, buttons
            // and status groups.
            for(int i=0; i < tpObjectFilter.Controls.Count; i++)
            {
               tpObjectFilter.Controls[i].Enabled = false;
            }

            for(int i=0; i < tpTreeExport.Controls.Count; i++)
            {
               tpTreeExport.Controls[i].Enabled = true;
            }
         }
         else if(chkTreeExport.CheckState.Equals(CheckState.Unchecked))
         {
            // Stores "False" only if the job does not already hold it.
            if(value != "False")
               jobDriver.SetJobPropertyValue("EXPORT", "OBJECT", "TREE_EXPORT", false.ToString());
            for(int i=0; i < tpObjectFilter.Controls.Count; i++)
            {
               tpObjectFilter.Controls[i].Enabled = true;
            }

            for(int i=0; i < tpTreeExport.Controls.Count; i++)
            {
               tpTreeExport.Controls[i].Enabled = false;
               // The tree export box sits on the page just disabled. It is enabled again so the
               // user can turn tree export back on.
               chkTreeExport.Enabled = true; 
            }

         }
      }
      #endregion

      #region SetOperationalStatusProperty
      /// <summary>
      /// Writes the two radio button states as separate FREE_FUNCTIONAL and FREE_LOCATIONAL flags,
      /// each "True" or "False", unlike ButtonPressed, which writes a single STRUCTURE key.
      /// </summary>
      private void SetOperationalStatusProperty()
      {
         if(rbFreeFunctional.Checked)
         {
            jobDriver.SetJobPropertyValue("EXPORT", "OBJECT", "FREE_FUNCTIONAL", true.ToString());
         }
         else
         {
            jobDriver.SetJobPropertyValue("EXPORT", "OBJECT", "FREE_FUNCTIONAL", false.ToString());
         }

         if(rbFreeLocational.Checked)
         {
            jobDriver.SetJobPropertyValue("EXPORT", "OBJECT", "FREE_LOCATIONAL", true.ToString());
         }
         else
         {
            jobDriver.SetJobPropertyValue("EXPORT", "OBJECT", "FREE_LOCATIONAL", false.ToString());
         }
      }
      #endregion

      #region chkEnableReDesign_CheckedChanged
      /// <summary>
      /// Stores the redesign switch as RE_DESIGN "True" or "False" once save is true. CheckedIfSet
      /// reads it back on the next load. The Indeterminate state writes nothing.
      /// </summary>
      private void chkEnableReDesign_CheckedChanged(object sender, System.EventArgs e)
      {
            if(save)
            {
               if(chkEnableReDesign.CheckState.Equals(CheckState.Checked))
               {
                  jobDriver.SetJobPropertyValue("EXPORT","OBJECT", "RE_DESIGN", true.ToString());
               }
               else if(chkEnableReDesign.CheckState.Equals(CheckState.Unchecked))
               {
                  jobDriver.SetJobPropertyValue("EXPORT","OBJECT", "RE_DESIGN", false.ToString());
               }
            }
            
      }
      #endregion

      #endregion

      #endregion

      #region properties

      #region JobDriver
      /// <summary>
      /// Assigning a driver also subscribes to its CurrentJobSaved event and points the help link
      /// at the driver's help base URL.
      /// </summary>
      public Weltador.Application.PlantDesign.Driver.JobDriver JobDriver
      {
         get
         {
            return jobDriver;
         }
         set
         {
            jobDriver = value;
            // Each assignment adds another subscription to the new driver, and earlier drivers
            // keep theirs.
            jobDriver.CurrentJobSaved += new EventHandler(jobDriver_CurrentJobSaved);
            helpLinkLabel1.BaseURL = 	jobDriver.URL_HELP_BASE;
         }
      }
      #endregion

      #region Translator
      /// <summary>
      /// Assigning a translator relabels the whole control through the
      /// "ExportDesignObjectConfiguration" form key and passes the translator to the help link.
      /// </summary>
      public Weltador.Application.PlantDesign.XmlLocalization.LocalizeEngine Translator
      {
         get
         {
            return translator;
         }
         set
         {
            translator = value;
            // Runs on every assignment, so the control texts follow the most recently set
            // translator.
            translator.TranslateForm("ExportDesignObjectConfiguration", this);
            helpLinkLabel1.Translator = translator;
         }
      }
      #endregion


      #endregion
   }
}
