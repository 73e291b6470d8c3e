/*
 * A WinForms panel that edits how objects are imported in a job: two checkboxes set a design
 * status before or after import, and eight checkboxes choose which object relations are imported.
 * Each checkbox maps to one job property under "IMPORT"/"OBJECT", which is read through JobDriver
 * in InitializePropertyValues and written back from each CheckedChanged handler. Values are stored
 * as the strings "True" and "False". JobDriver must be assigned before InitializePropertyValues
 * runs and before any checkbox is toggled, because both dereference it. Translator localizes the
 * control's texts and hands the engine on to the help link.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Weltador.Application.PlantDesign.XmlLocalization;
using Weltador.Application.PlantDesign.CommonControls;
using Weltador.Application.PlantDesign.Driver;
using Weltador.Application.PlantDesign.CommonControls.Help;

namespace Weltador.Application.PlantDesign.Migration.BusinessObjectConfiguration
{
   public class ImportDesignObjectConfiguration : System.Windows.Forms.UserControl
   {
      /// <summary>
      /// Maps to the RE_DESIGN property; the designer leaves it unchecked, which is also the
      /// fallback when the stored value is unusable.
      /// </summary>
      private System.Windows.Forms.CheckBox chkBeforeImport;
      /// <summary>
      /// Maps to the COMPLETE property; unchecked by default, like chkBeforeImport.
      /// </summary>
      private System.Windows.Forms.CheckBox chkAfterImport;
      /// <summary>
      /// Source and sink of every setting shown here; it is null until the JobDriver property is
      /// set.
      /// </summary>
      private JobDriver jobDriver;
      private LocalizeEngine translator;
      /// <summary>
      /// Stored from the constructor; nothing else in this class reads it.
      /// </summary>
      private ActivePluginType activePluginType;
      private Weltador.Application.PlantDesign.CommonControls.Help.HelpLinkLabel helpLinkLabel;
      private System.Windows.Forms.GroupBox groupBoxBI;
      private System.Windows.Forms.GroupBox groupBoxAI;
      private System.Windows.Forms.GroupBox groupBoxObjRel;
      /// <summary>
      /// The eight relation checkboxes start checked in the designer, and true is also their
      /// fallback on load, so an unset relation property means "import it".
      /// </summary>
      private System.Windows.Forms.CheckBox chkProcessData;
      private System.Windows.Forms.CheckBox chkObjLoc;
      private System.Windows.Forms.CheckBox chkObjFunc;
      private System.Windows.Forms.CheckBox chkObjArt;
      private System.Windows.Forms.CheckBox chkObjPipe;
      private System.Windows.Forms.CheckBox chkObjCir;
      private System.Windows.Forms.CheckBox chkObjTo;
      private System.Windows.Forms.CheckBox chkObjFrom;
      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.Container components = null;

      /// <summary>
      /// InitializeComponent has to run first because it creates helpLinkLabel, which the next
      /// lines configure.
      /// </summary>
      public ImportDesignObjectConfiguration(ActivePluginType activePluginType)
      {
         // This call is required by the Windows.Forms Designer.
         InitializeComponent();
         this.activePluginType = activePluginType;
         helpLinkLabel.Portlet = "Object";
      }

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         // Only the designer container is released here; the child controls in Controls are
         // disposed by the base Control.Dispose.
         if( disposing )
         {
            if(components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose( disposing );
      }

      #region Component Designer generated code
      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.groupBoxBI = new System.Windows.Forms.GroupBox();
         this.chkBeforeImport = new System.Windows.Forms.CheckBox();
         this.groupBoxAI = new System.Windows.Forms.GroupBox();
         this.chkAfterImport = new System.Windows.Forms.CheckBox();
         this.helpLinkLabel = new Weltador.Application.PlantDesign.CommonControls.Help.HelpLinkLabel();
         this.groupBoxObjRel = new System.Windows.Forms.GroupBox();
         this.chkObjArt = new System.Windows.Forms.CheckBox();
         this.chkObjPipe = new System.Windows.Forms.CheckBox();
         this.chkObjCir = new System.Windows.Forms.CheckBox();
         this.chkObjTo = new System.Windows.Forms.CheckBox();
         this.chkObjFrom = new System.Windows.Forms.CheckBox();
         this.chkProcessData = new System.Windows.Forms.CheckBox();
         this.chkObjLoc = new System.Windows.Forms.CheckBox();
         this.chkObjFunc = new System.Windows.Forms.CheckBox();
         this.groupBoxBI.SuspendLayout();
         this.groupBoxAI.SuspendLayout();
         this.groupBoxObjRel.SuspendLayout();
         this.SuspendLayout();
         // 
         // groupBoxBI
         // 
         this.groupBoxBI.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.groupBoxBI.Controls.Add(this.chkBeforeImport);
         this.groupBoxBI.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.groupBoxBI.Location = new System.Drawing.Point(8, 8);
         this.groupBoxBI.Name = "groupBoxBI";
         this.groupBoxBI.Size = new System.Drawing.Size(528, 80);
         this.groupBoxBI.TabIndex = 0;
         this.groupBoxBI.TabStop = false;
         this.groupBoxBI.Text = "Before Import of Objects";
         // 
         // chkBeforeImport
         // 
         this.chkBeforeImport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.chkBeforeImport.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.chkBeforeImport.Location = new System.Drawing.Point(8, 24);
         this.chkBeforeImport.Name = "chkBeforeImport";
         this.chkBeforeImport.Size = new System.Drawing.Size(512, 48);
         this.chkBeforeImport.TabIndex = 0;
         this.chkBeforeImport.Text = "Set Design Status to ReDesign (where possible) for Objects that are about to be i" +
         "mported";
         this.chkBeforeImport.CheckedChanged += new System.EventHandler(this.chkBeforeImport_CheckedChanged);
         // 
         // groupBoxAI
         // 
         this.groupBoxAI.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.groupBoxAI.Controls.Add(this.chkAfterImport);
         this.groupBoxAI.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.groupBoxAI.Location = new System.Drawing.Point(8, 104);
         this.groupBoxAI.Name = "groupBoxAI";
         this.groupBoxAI.Size = new System.Drawing.Size(528, 80);
         this.groupBoxAI.TabIndex = 1;
         this.groupBoxAI.TabStop = false;
         this.groupBoxAI.Text = "After Import of Objects";
         // 
         // chkAfterImport
         // 
         this.chkAfterImport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.chkAfterImport.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.chkAfterImport.Location = new System.Drawing.Point(8, 24);
         this.chkAfterImport.Name = "chkAfterImport";
         this.chkAfterImport.Size = new System.Drawing.Size(512, 48);
         this.chkAfterImport.TabIndex = 1;
         this.chkAfterImport.Text = "Set Design Status to Complete (where possible) for Objects that are about to be i" +
         "mported";
         this.chkAfterImport.CheckedChanged += new System.EventHandler(this.chkAfterImport_CheckedChanged);
         // 
         // helpLinkLabel
         // 
         this.helpLinkLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.helpLinkLabel.Location = new System.Drawing.Point(512, 328);
         this.helpLinkLabel.Name = "helpLinkLabel";
         this.helpLinkLabel.Size = new System.Drawing.Size(16, 8);
         this.helpLinkLabel.TabIndex = 2;
         this.helpLinkLabel.Visible = false;
         // 
         // groupBoxObjRel
         // 
         this.groupBoxObjRel.Controls.Add(this.chkObjArt);
         this.groupBoxObjRel.Controls.Add(this.chkObjPipe);
         this.groupBoxObjRel.Controls.Add(this.chkObjCir);
         this.groupBoxObjRel.Controls.Add(this.chkObjTo);
         this.groupBoxObjRel.Controls.Add(this.chkObjFrom);
         this.groupBoxObjRel.Controls.Add(this.chkProcessData);
         this.groupBoxObjRel.Controls.Add(this.chkObjLoc);
         this.groupBoxObjRel.Controls.Add(this.chkObjFunc);
         this.groupBoxObjRel.Location = new System.Drawing.Point(8, 206);
         this.groupBoxObjRel.Name = "groupBoxObjRel";
         this.groupBoxObjRel.Size = new System.Drawing.Size(528, 97);
         this.groupBoxObjRel.TabIndex = 3;
         this.groupBoxObjRel.TabStop = false;
         this.groupBoxObjRel.Text = "Import Object Relation";
         // 
         // chkObjArt
         // 
         this.chkObjArt.AutoSize = true;
         this.chkObjArt.Checked = true;
         this.chkObjArt.CheckState = System.Windows.Forms.CheckState.Checked;
         this.chkObjArt.Location = new System.Drawing.Point(394, 62);
         this.chkObjArt.Name = "chkObjArt";
         this.chkObjArt.Size = new System.Drawing.Size(116, 17);
         this.chkObjArt.TabIndex = 7;
         this.chkObjArt.Text = "Object Design Part";
         this.chkObjArt.UseVisualStyleBackColor = true;
         this.chkObjArt.CheckedChanged += new System.EventHandler(this.chkObjArt_CheckedChanged);
         // 
         // chkObjPipe
         // 
         this.chkObjPipe.AutoSize = true;
         this.chkObjPipe.Checked = true;
         this.chkObjPipe.CheckState = System.Windows.Forms.CheckState.Checked;
         this.chkObjPipe.Location = new System.Drawing.Point(249, 62);
         this.chkObjPipe.Name = "chkObjPipe";
         this.chkObjPipe.Size = new System.Drawing.Size(119, 17);
         this.chkObjPipe.TabIndex = 6;
         this.chkObjPipe.Text = "Object Pipe System";
         this.chkObjPipe.UseVisualStyleBackColor = true;
         this.chkObjPipe.CheckedChanged += new System.EventHandler(this.chkObjPipe_CheckedChanged);
         // 
         // chkObjCir
         // 
         this.chkObjCir.AutoSize = true;
         this.chkObjCir.Checked = true;
         this.chkObjCir.CheckState = System.Windows.Forms.CheckState.Checked;
         this.chkObjCir.Location = new System.Drawing.Point(126, 62);
         this.chkObjCir.Name = "chkObjCir";
         this.chkObjCir.Size = new System.Drawing.Size(91, 17);
         this.chkObjCir.TabIndex = 5;
         this.chkObjCir.Text = "Object Circuit";
         this.chkObjCir.UseVisualStyleBackColor = true;
         this.chkObjCir.CheckedChanged += new System.EventHandler(this.chkObjCir_CheckedChanged);
         // 
         // chkObjTo
         // 
         this.chkObjTo.AutoSize = true;
         this.chkObjTo.Checked = true;
         this.chkObjTo.CheckState = System.Windows.Forms.CheckState.Checked;
         this.chkObjTo.Location = new System.Drawing.Point(8, 62);
         this.chkObjTo.Name = "chkObjTo";
         this.chkObjTo.Size = new System.Drawing.Size(73, 17);
         this.chkObjTo.TabIndex = 4;
         this.chkObjTo.Text = "Object To";
         this.chkObjTo.UseVisualStyleBackColor = true;
         this.chkObjTo.CheckedChanged += new System.EventHandler(this.chkObjTo_CheckedChanged);
         // 
         // chkObjFrom
         // 
         this.chkObjFrom.AutoSize = true;
         this.chkObjFrom.Checked = true;
         this.chkObjFrom.CheckState = System.Windows.Forms.CheckState.Checked;
         this.chkObjFrom.Location = new System.Drawing.Point(394, 29);
         this.chkObjFrom.Name = "chkObjFrom";
         this.chkObjFrom.Size = new System.Drawing.Size(85, 17);
         this.chkObjFrom.TabIndex = 3;
         this.chkObjFrom.Text = "Object From";
         this.chkObjFrom.UseVisualStyleBackColor = true;
         this.chkObjFrom.CheckedChanged += new System.EventHandler(this.chkObjFrom_CheckedChanged);
         // 
         // chkProcessData
         // 
         this.chkProcessData.AutoSize = true;
         this.chkProcessData.Checked = true;
         this.chkProcessData.CheckState = System.Windows.Forms.CheckState.Checked;
         this.chkProcessData.Location = new System.Drawing.Point(249, 29);
         this.chkProcessData.Name = "chkProcessData";
         this.chkProcessData.Size = new System.Drawing.Size(124, 17);
         this.chkProcessData.TabIndex = 2;
         this.chkProcessData.Text = "Object Process Data";
         this.chkProcessData.UseVisualStyleBackColor = true;
         this.chkProcessData.CheckedChanged += new System.EventHandler(this.chkProcessData_CheckedChanged);
         // 
         // chkObjLoc
         // 
         this.chkObjLoc.AutoSize = true;
         this.chkObjLoc.Checked = true;
         this.chkObjLoc.CheckState = System.Windows.Forms.CheckState.Checked;
         this.chkObjLoc.Location = new System.Drawing.Point(126, 29);
         this.chkObjLoc.Name = "chkObjLoc";
         this.chkObjLoc.Size = new System.Drawing.Size(101, 17);
         this.chkObjLoc.TabIndex = 1;
         this.chkObjLoc.Text = "Object Location";
         this.chkObjLoc.UseVisualStyleBackColor = true;
         this.chkObjLoc.CheckedChanged += new System.EventHandler(this.chkObjLoc_CheckedChanged);
         // 
         // chkObjFunc
         // 
         this.chkObjFunc.AutoSize = true;
         this.chkObjFunc.Checked = true;
         this.chkObjFunc.CheckState = System.Windows.Forms.CheckState.Checked;
         this.chkObjFunc.Location = new System.Drawing.Point(8, 29);
         this.chkObjFunc.Name = "chkObjFunc";
         this.chkObjFunc.Size = new System.Drawing.Size(102, 17);
         this.chkObjFunc.TabIndex = 0;
         this.chkObjFunc.Text = "Object Function";
         this.chkObjFunc.UseVisualStyleBackColor = true;
         this.chkObjFunc.CheckedChanged += new System.EventHandler(this.chkObjFunc_CheckedChanged);
         // 
         // ImportDesignObjectConfiguration
         // 
         this.Controls.Add(this.groupBoxObjRel);
         this.Controls.Add(this.helpLinkLabel);
         this.Controls.Add(this.groupBoxAI);
         this.Controls.Add(this.groupBoxBI);
         this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.Name = "ImportDesignObjectConfiguration";
         this.Size = new System.Drawing.Size(544, 368);
         this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ImportDesignObjectConfiguration_HelpRequested);
         this.groupBoxBI.ResumeLayout(false);
         this.groupBoxAI.ResumeLayout(false);
         this.groupBoxObjRel.ResumeLayout(false);
         this.groupBoxObjRel.PerformLayout();
         this.ResumeLayout(false);

      }
      #endregion


      /// <summary>
      /// Loads each checkbox from its job property when editable, or only disables them all when
      /// not, leaving their checked state untouched. Setting Checked raises CheckedChanged only
      /// when the value actually changes, and that handler writes the value straight back to the
      /// job. Example: stored FROM = "False" turns chkObjFrom from checked to unchecked, so "False"
      /// is written again. A missing FROM leaves it checked, so nothing is written.
      /// </summary>
      public void InitializePropertyValues(bool editable)
      {
         if (editable) 
         {
            /*BI*/
            string val = jobDriver.GetJobPropertyValue("IMPORT", "OBJECT", "RE_DESIGN");
            // The comparison is case-sensitive, so only "True" or "False" reach Boolean.Parse; a
            // value such as "true" or an empty string falls to the default below.
            if (val.Equals("True") || val.Equals("False"))
            {
               this.chkBeforeImport.Checked = Boolean.Parse(val);
            }
            else
            {
               // An unusable RE_DESIGN value shows as unchecked, and because the box starts
               // unchecked no write-back happens.
               this.chkBeforeImport.Checked = false;
            }
            // Enabling again matters because an earlier call with editable false may have disabled
            // the box.
            this.chkBeforeImport.Enabled = true;

            /*AI*/
            val = jobDriver.GetJobPropertyValue("IMPORT", "OBJECT", "COMPLETE");
            if (val.Equals("True") || val.Equals("False"))
            {
               this.chkAfterImport.Checked = Boolean.Parse(val);
            }
            else
            {
               this.chkAfterImport.Checked = false;
            }
            this.chkAfterImport.Enabled = true;

            /*Object Relation*/
            val = jobDriver.GetJobPropertyValue("IMPORT", "OBJECT", "FUNCTION");
            // From here on the fallback is true, which differs from the two status boxes above.
            if (val.Equals("True") || val.Equals("False"))
            {
               this.chkObjFunc.Checked = Boolean.Parse(val);
            }
            else
            {
               // The box starts checked, so this default produces no CheckedChanged and leaves the
               // job property unset.
               this.chkObjFunc.Checked = true;
            }
            this.chkObjFunc.Enabled = true;

            val = jobDriver.GetJobPropertyValue("IMPORT", "OBJECT", "LOCATION");
            if (val.Equals("True") || val.Equals("False"))
            {
               this.chkObjLoc.Checked = Boolean.Parse(val);
            }
            else
            {
               this.chkObjLoc.Checked = true;
            }
            this.chkObjLoc.Enabled = true;

            val = jobDriver.GetJobPropertyValue("IMPORT", "OBJECT", "PROCESS");
            if (val.Equals("True") || val.Equals("False"))
            {
               this.chkProcessData.Checked = Boolean.Parse(val);
            }
            else
            {
               this.chkProcessData.Checked = true;
            }
            this.chkProcessData.Enabled = true;

            val = jobDriver.GetJobPropertyValue("IMPORT", "OBJECT", "FROM");
            if (val.Equals("True") || val.Equals("False"))
            {
               this.chkObjFrom.Checked = Boolean.Parse(val);
            }
            else
            {
               this.chkObjFrom.Checked = true;
            }
            this.chkObjFrom.Enabled = true;

            val = jobDriver.GetJobPropertyValue("IMPORT", "OBJECT", "TO");
            if (val.Equals("True") || val.Equals("False"))
            {
               this.chkObjTo.Checked = Boolean.Parse(val);
            }
            else
            {
               this.chkObjTo.Checked = true;
            }
            this.chkObjTo.Enabled = true;

            val = jobDriver.GetJobPropertyValue("IMPORT", "OBJECT", "CIRCUIT");
            if (val.Equals("True") || val.Equals("False"))
            {
               this.chkObjCir.Checked = Boolean.Parse(val);
            }
            else
            {
               this.chkObjCir.Checked = true;
            }
            this.chkObjCir.Enabled = true;

            val = jobDriver.GetJobPropertyValue("IMPORT", "OBJECT", "PIPE");
            if (val.Equals("True") || val.Equals("False"))
            {
               this.chkObjPipe.Checked = Boolean.Parse(val);
            }
            else
            {
               this.chkObjPipe.Checked = true;
            }
            this.chkObjPipe.Enabled = true;

            val = jobDriver.GetJobPropertyValue("IMPORT", "OBJECT", "DESIGNPART");
            if (val.Equals("True") || val.Equals("False"))
            {
               this.chkObjArt.Checked = Boolean.Parse(val);
            }
            else
            {
               this.chkObjArt.Checked = true;
            }
            this.chkObjArt.Enabled = true;
         }
         else 
         {
            // The read-only branch touches no job property, so JobDriver may still be null here.
            this.chkBeforeImport.Enabled = false;
            this.chkAfterImport.Enabled = false;
            this.chkObjFunc.Enabled = false;
            this.chkObjLoc.Enabled = false;
            this.chkProcessData.Enabled = false;
            this.chkObjFrom.Enabled = false;   
            this.chkObjTo.Enabled = false;
            this.chkObjCir.Enabled = false;
            this.chkObjPipe.Enabled = false;
            this.chkObjArt.Enabled = false;
         }
      }

      
      /// <summary>
      /// Writes RE_DESIGN on each toggle, including toggles caused by InitializePropertyValues. An
      /// Indeterminate state matches neither branch and writes nothing.
      /// </summary>
      private void chkBeforeImport_CheckedChanged(object sender, System.EventArgs e)
      {
         if (this.chkBeforeImport.CheckState.Equals(CheckState.Checked))
         {
            // true.ToString() yields "True", exactly the string InitializePropertyValues accepts
            // on the next load.
            this.jobDriver.SetJobPropertyValue("IMPORT", "OBJECT", "RE_DESIGN", true.ToString());
         }
         else if (this.chkBeforeImport.CheckState.Equals(CheckState.Unchecked))
         {
            this.jobDriver.SetJobPropertyValue("IMPORT", "OBJECT", "RE_DESIGN", false.ToString());
         }
      }

      /// <summary>
      /// Same pattern for COMPLETE; a change here raises no event on chkBeforeImport, so the two
      /// status boxes can both be checked.
      /// </summary>
      private void chkAfterImport_CheckedChanged(object sender, System.EventArgs e)
      {
         if (this.chkAfterImport.CheckState.Equals(CheckState.Checked))
         {
            this.jobDriver.SetJobPropertyValue("IMPORT", "OBJECT", "COMPLETE", true.ToString());
         }
         else if (this.chkAfterImport.CheckState.Equals(CheckState.Unchecked))
         {
            this.jobDriver.SetJobPropertyValue("IMPORT", "OBJECT", "COMPLETE", false.ToString());
         }
      }

      /// <summary>
      /// The relation handlers below share one pattern, each writing its own key (FUNCTION,
      /// LOCATION, PROCESS, FROM, TO, CIRCUIT, PIPE, DESIGNPART) as "True" or "False".
      /// </summary>
      private void chkObjFunc_CheckedChanged(object sender, System.EventArgs e)
      {
         if (this.chkObjFunc.CheckState.Equals(CheckState.Checked))
         {
            this.jobDriver.SetJobPropertyValue("IMPORT", "OBJECT", "FUNCTION", true.ToString());
         }
         else if (this.chkObjFunc.CheckState.Equals(CheckState.Unchecked))
         {
            this.jobDriver.SetJobPropertyValue("IMPORT", "OBJECT", "FUNCTION", false.ToString());
         }   
      }

      private void chkObjLoc_CheckedChanged(object sender, System.EventArgs e)
      {
         if (this.chkObjLoc.CheckState.Equals(CheckState.Checked))
         {
            this.jobDriver.SetJobPropertyValue("IMPORT", "OBJECT", "LOCATION", true.ToString());
         }
         else if (this.chkObjLoc.CheckState.Equals(CheckState.Unchecked))
         {
            this.jobDriver.SetJobPropertyValue("IMPORT", "OBJECT", "LOCATION", false.ToString());
         }   
      }

      private void chkProcessData_CheckedChanged(object sender, System.EventArgs e)
      {
         if (this.chkProcessData.CheckState.Equals(CheckState.Checked))
         {
            this.jobDriver.SetJobPropertyValue("IMPORT", "OBJECT", "PROCESS", true.ToString());
         }
         else if (this.chkProcessData.CheckState.Equals(CheckState.Unchecked))
         {
            this.jobDriver.SetJobPropertyValue("IMPORT", "OBJECT", "PROCESS", false.ToString());
         }
      }

      /// <summary>
      /// The key is FROM, matching the read in InitializePropertyValues; a different key here would
      /// break the round trip.
      /// </summary>
      private void chkObjFrom_CheckedChanged(object sender, System.EventArgs e)
      {
         if (this.chkObjFrom.CheckState.Equals(CheckState.Checked))
         {
            this.jobDriver.SetJobPropertyValue("IMPORT", "OBJECT", "FROM", true.ToString());
         }
         else if (this.chkObjFrom.CheckState.Equals(CheckState.Unchecked))
         {
            this.jobDriver.SetJobPropertyValue("IMPORT", "OBJECT", "FROM", false.ToString());
         }
      }

      private void chkObjTo_CheckedChanged(object sender, System.EventArgs e)
      {
         if (this.chkObjTo.CheckState.Equals(CheckState.Checked))
         {
            this.jobDriver.SetJobPropertyValue("IMPORT", "OBJECT", "TO", true.ToString());
         }
         else if (this.chkObjTo.CheckState.Equals(CheckState.Unchecked))
         {
            this.jobDriver.SetJobPropertyValue("IMPORT", "OBJECT", "TO", false.ToString());
         }
      }

      private void chkObjCir_CheckedChanged(object sender, System.EventArgs e)
      {
         if (this.chkObjCir.CheckState.Equals(CheckState.Checked))
         {
            this.jobDriver.SetJobPropertyValue("IMPORT", "OBJECT", "CIRCUIT", true.ToString());
         }
         else if (this.chkObjCir.CheckState.Equals(CheckState.Unchecked))
         {
            this.jobDriver.SetJobPropertyValue("IMPORT", "OBJECT", "CIRCUIT", false.ToString());
         }
      }

      private void chkObjPipe_CheckedChanged(object sender, System.EventArgs e)
      {
         if (this.chkObjPipe.CheckState.Equals(CheckState.Checked))
         {
            this.jobDriver.SetJobPropertyValue("IMPORT", "OBJECT", "PIPE", true.ToString());
         }
         else if (this.chkObjPipe.CheckState.Equals(CheckState.Unchecked))
         {
            this.jobDriver.SetJobPropertyValue("IMPORT", "OBJECT", "PIPE", false.ToString());
         }
      }

      /// <summary>
      /// The control named chkObjArt is stored under DESIGNPART, so its name and key differ.
      /// </summary>
      private void chkObjArt_CheckedChanged(object sender, System.EventArgs e)
      {
         if (this.chkObjArt.CheckState.Equals(CheckState.Checked))
         {
            this.jobDriver.SetJobPropertyValue("IMPORT", "OBJECT", "DESIGNPART", true.ToString());
         }
         else if (this.chkObjArt.CheckState.Equals(CheckState.Unchecked))
         {
            this.jobDriver.SetJobPropertyValue("IMPORT", "OBJECT", "DESIGNPART", false.ToString());
         }
      }


      /// <summary>
      /// Opens the help page for this control through the help link, which uses the portlet set in
      /// the constructor and the base URL from JobDriver. Marking the event handled keeps it from
      /// being passed on to the parent.
      /// </summary>
      private void ImportDesignObjectConfiguration_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
      {
         helpLinkLabel.LoadHelpPage(this);
         hlpevent.Handled = true;
      }
      #region Property Accessors

      /// <summary>
      /// The setter dereferences value to copy its help base URL onto the link, so assigning null
      /// throws. The driver has to be set before InitializePropertyValues runs, and before any
      /// checkbox toggles, since both use it.
      /// </summary>
      public JobDriver JobDriver 
      {
         get { return jobDriver; }
         set 
         {
            jobDriver = value;
            helpLinkLabel.BaseURL = jobDriver.URL_HELP_BASE;
         }
      }

      /// <summary>
      /// Setting the engine translates this control's texts at once under the key
      /// "ImportDesignObjectConfiguration", so assigning it again translates again. The help link
      /// gets the same engine. A null value throws on the first call.
      /// </summary>
      public LocalizeEngine Translator 
      {
         get { return translator; }
         set 
         {
            translator = value;
            translator.TranslateForm("ImportDesignObjectConfiguration", this);
            this.helpLinkLabel.Translator = translator;
         }
      }
      #endregion
   }
}
