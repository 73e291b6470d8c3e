/*
 * A user control that lets the user pick which business object types an import job covers and edit
 * settings for some of those types. The left tree holds checkable nodes whose Tag is a
 * BusinessObjectType. Each check is stored in the JobDriver as an IMPORT/<type>/CHECKED property,
 * and selecting a node puts the matching configuration control into the detail panel. Those
 * controls are built on first use, cached in fields, and re-initialized on every show with the
 * node's checked state as their editable flag. JobDriver and Translator must be set before the
 * tree is used, because the handlers and view factories call both directly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Weltador.Application.PlantDesign.Exceptions;
using Weltador.Application.PlantDesign.PluginManager;
using Weltador.Application.PlantDesign.Driver;
using Weltador.Application.PlantDesign.Instance;
using Weltador.Application.PlantDesign.XmlLocalization;
using Weltador.Application.PlantDesign.Migration.BusinessObjectConfiguration;

namespace Weltador.Application.PlantDesign.Migration
{
	public class InboundIntegrationPackage : UserControl
	{
		private Panel detailPanel;
		private Splitter splitter1;
		private BusinessObjectTreeView treeView;
		/// <summary>
		/// The configuration control last passed to ViewControl; RemoveCurrentView takes it off the
		/// panel but keeps this reference.
		/// </summary>
		private UserControl currentView;

		/// <summary>
		/// Set only while InitializeJobProperties copies stored values into the tree, so
		/// treeView_AfterCheck neither writes those values back to the job nor switches views.
		/// </summary>
		private bool bSuspendEvent;

		private JobDriver jobDriver;
		private LocalizeEngine translator;

		/// <summary>
		/// Lazily created configuration views, one per type; each is built on its first request and
		/// reused after that.
		/// </summary>
		private ExportStandardConfiguration standardConfig;
		private PlantConfiguration plantConfig;
		private ImportSiteConfiguration siteConfig;
		private ImportDocumentIssueConfiguration docIssueConfig;
        private ImportDesignObjectConfiguration importObjectConfig;
		private System.Windows.Forms.Panel panelBackground;
		private System.Windows.Forms.Label configViewHeader;
		private System.Windows.Forms.Panel panel1;
        private Weltador.Application.PlantDesign.CommonControls.Help.HelpLink helpLink1;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public InboundIntegrationPackage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.detailPanel = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.treeView = new Weltador.Application.PlantDesign.Migration.BusinessObjectTreeView();
            this.configViewHeader = new System.Windows.Forms.Label();
            this.panelBackground = new System.Windows.Forms.Panel();
            this.helpLink1 = new Weltador.Application.PlantDesign.CommonControls.Help.HelpLink();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelBackground.SuspendLayout();
            this.SuspendLayout();
            // 
            // detailPanel
            // 
            this.detailPanel.AutoScroll = true;
            this.detailPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detailPanel.Location = new System.Drawing.Point(0, 36);
            this.detailPanel.Name = "detailPanel";
            this.detailPanel.Size = new System.Drawing.Size(346, 290);
            this.detailPanel.TabIndex = 5;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(192, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(4, 328);
            this.splitter1.TabIndex = 6;
            this.splitter1.TabStop = false;
            // 
            // treeView
            // 
            this.treeView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeView.CheckBoxes = true;
            this.treeView.Dock = System.Windows.Forms.DockStyle.Left;
            this.treeView.FullRowSelect = true;
            this.treeView.HideSelection = false;
            this.treeView.Location = new System.Drawing.Point(0, 0);
            this.treeView.Name = "treeView";
            this.treeView.Size = new System.Drawing.Size(192, 328);
            this.treeView.TabIndex = 4;
            this.treeView.Translator = null;
            this.treeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterCheck);
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            // 
            // configViewHeader
            // 
            this.configViewHeader.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.configViewHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.configViewHeader.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.configViewHeader.ForeColor = System.Drawing.SystemColors.Info;
            this.configViewHeader.Location = new System.Drawing.Point(0, 0);
            this.configViewHeader.Name = "configViewHeader";
            this.configViewHeader.Size = new System.Drawing.Size(346, 16);
            this.configViewHeader.TabIndex = 7;
            // 
            // panelBackground
            // 
            this.panelBackground.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelBackground.Controls.Add(this.helpLink1);
            this.panelBackground.Controls.Add(this.detailPanel);
            this.panelBackground.Controls.Add(this.panel1);
            this.panelBackground.Controls.Add(this.configViewHeader);
            this.panelBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBackground.Location = new System.Drawing.Point(196, 0);
            this.panelBackground.Name = "panelBackground";
            this.panelBackground.Size = new System.Drawing.Size(348, 328);
            this.panelBackground.TabIndex = 8;
            // 
            // helpLink1
            // 
            this.helpLink1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.helpLink1.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.helpLink1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpLink1.Location = new System.Drawing.Point(327, 0);
            this.helpLink1.Name = "helpLink1";
            this.helpLink1.Size = new System.Drawing.Size(19, 16);
            this.helpLink1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 16);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(346, 20);
            this.panel1.TabIndex = 8;
            // 
            // InboundIntegrationPackage
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.panelBackground);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.treeView);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "InboundIntegrationPackage";
            this.Size = new System.Drawing.Size(544, 328);
            this.EnabledChanged += new System.EventHandler(this.InboundIntegrationPackage_EnabledChanged);
            this.panelBackground.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#region Event Handlers

		/// <summary>
		/// A new default job carries its own CHECKED values, so the tree is reloaded from it.
		/// </summary>
		private void jobDriver_DefaultJobChanged(object sender, System.EventArgs e)
		{
			InitializeJobProperties();
		}

		/// <summary>
		/// Reloads checked states and clears the right side: the detail panel's first child is
		/// removed (ViewControl keeps at most one there), the tree collapses, help is hidden and
		/// the header is emptied.
		/// </summary>
		private void jobDriver_ConnectionChanged(object sender, System.EventArgs e)
		{
			InitializeJobProperties();
			if (detailPanel.Controls.Count > 0)
			{
				detailPanel.Controls.RemoveAt(0);
			}
			treeView.CollapseAll();
            helpLink1.Visible = false;
			configViewHeader.Text = "";
		}
		#endregion

		#region TreeView Events

		/// <summary>
		/// Persists a node's check into the job and, if the node is selected, refreshes its view
		/// with the new editable state.
		/// </summary>
		private void treeView_AfterCheck(object sender, TreeViewEventArgs e)
		{
			if (bSuspendEvent)
				return;

			BusinessObjectType type = (BusinessObjectType)e.Node.Tag;

			// Group nodes are not persisted and stay unchecked unless a direct child is checked.
			// Unchecking here raises AfterCheck again for the same node, and that second call
			// returns through this branch because Checked is then false.
			if (type.Equals(BusinessObjectType.Configuration) || type.Equals(BusinessObjectType.Parts) || 
				type.Equals(BusinessObjectType.Objects) || type.Equals(BusinessObjectType.Documents))
			{
				if (e.Node.Checked && !IsChildChecked(e.Node))
					e.Node.Checked = false;
				return;
			}

			// Stored as "True" or "False" by bool.ToString, which GetBoolValue parses back in
			// InitializeTreeNodes.
			jobDriver.SetJobPropertyValue("IMPORT", type.ToString() , "CHECKED", e.Node.Checked.ToString());

			switch((BusinessObjectType)e.Node.Tag)
			{
				case BusinessObjectType.ConfigStandard:
				case BusinessObjectType.PartStandard:
					if (e.Node.IsSelected)
						ViewControl(GetStandardConfigView(e.Node.Checked), translator.GetTermValue("ClientLabel.StandardConfig"));
					break;
				case BusinessObjectType.Plant:
					if (e.Node.IsSelected)
						ViewControl(GetPlantConfigView(e.Node.Checked), translator.GetTermValue("ClientLabel.PlantConfig"));

					break;
				case BusinessObjectType.DesignObject:
					if (e.Node.IsSelected)
						ViewControl(GetObjectConfigView(e.Node.Checked), "Object Configuration");

					break;

				// Selected: the view is shown and the defaults below are skipped. Not selected but
				// checked: each listed property gets a default only if it is still empty, so
				// values already chosen are kept. The last default goes under DocumentFile, not
				// DocumentIssue.
				case BusinessObjectType.DocumentIssue:
					if (e.Node.IsSelected)
						ViewControl(GetDocIssueConfigView(e.Node.Checked), translator.GetTermValue("ClientLabel.DocIssueConfig"));
					else if (e.Node.Checked)
					{
						// Set the initial values, if this is first time
						if (jobDriver.GetJobPropertyValue("IMPORT", "DocumentIssue", "CreatingDocTitleorSheet").Equals(""))
						{
							jobDriver.SetJobPropertyValue("IMPORT", "DocumentIssue", "CreatingDocTitleorSheet", "BasicData");
						}
						if (jobDriver.GetJobPropertyValue("IMPORT", "DocumentIssue", "CreatingNewRevision").Equals(""))
						{
							jobDriver.SetJobPropertyValue("IMPORT", "DocumentIssue", "CreatingNewRevision", "Generate");
						}
						if (jobDriver.GetJobPropertyValue("IMPORT", "DocumentIssue", "RecordData").Equals(""))
						{
							jobDriver.SetJobPropertyValue("IMPORT", "DocumentIssue", "RecordData", "True");
						}
						if (jobDriver.GetJobPropertyValue("IMPORT", "DocumentIssue", "DocumentStructure").Equals(""))
						{
							jobDriver.SetJobPropertyValue("IMPORT", "DocumentIssue", "DocumentStructure", "True");
						}
						if (jobDriver.GetJobPropertyValue("IMPORT", "DocumentIssue", "DocumentAccess").Equals(""))
						{
							jobDriver.SetJobPropertyValue("IMPORT", "DocumentIssue", "DocumentAccess", "True");
						}
						if (jobDriver.GetJobPropertyValue("IMPORT", "DocumentIssue", "ApprovalProcess").Equals(""))
						{
							jobDriver.SetJobPropertyValue("IMPORT", "DocumentIssue", "ApprovalProcess", "True");
						}
						if (jobDriver.GetJobPropertyValue("IMPORT", "DocumentFile", "CheckInCondition").Equals(""))
						{
							jobDriver.SetJobPropertyValue("IMPORT", "DocumentFile", "CheckInCondition", "CreateNew&CheckIn");
						}
					}
					break;
			}
		}
 
		/// <summary>
		/// Sets the help topic for the selected type and shows its configuration view, or clears
		/// the detail area for types that have none.
		/// </summary>
		private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// help
            helpLink1.Visible = true;
			BusinessObjectType type = (BusinessObjectType)e.Node.Tag;
			switch(type)
			{
				case BusinessObjectType.Configuration:
					helpLink1.Portlet = "Site";
					ViewControl(GetSiteConfigView(e.Node.Checked), translator.GetTermValue("ClientLabel.SiteConfig"));
					break;
				case BusinessObjectType.ConfigStandard:
				case BusinessObjectType.PartStandard:
					helpLink1.Portlet = "Standard";
					ViewControl(GetStandardConfigView(e.Node.Checked), translator.GetTermValue("ClientLabel.StandardConfig"));
					break;
				case BusinessObjectType.Plant:
					helpLink1.Portlet = "Plant";
					ViewControl(GetPlantConfigView(e.Node.Checked), translator.GetTermValue("ClientLabel.PlantConfig"));
					break;
				case BusinessObjectType.Class:
					helpLink1.Portlet = "ImportClass";
					RemoveCurrentView();
					break;
				case BusinessObjectType.Characteristics:
					helpLink1.Portlet = "ImportBasicData";
					RemoveCurrentView();
					break;
				case BusinessObjectType.Attributes:
					helpLink1.Portlet = "ImportAttribute";
					RemoveCurrentView();
					break;
				case BusinessObjectType.TechnicalClass:
					helpLink1.Portlet = "ImportTechnicalClass";
					RemoveCurrentView();
					break;
				case BusinessObjectType.DesignObject:
					helpLink1.Portlet = "Object_Import";
					ViewControl(GetObjectConfigView(e.Node.Checked), "Object Configuration");
					break;
				case BusinessObjectType.DocumentClass:
					helpLink1.Portlet = "ImportDocumentClass";
					RemoveCurrentView();
					break;
				case BusinessObjectType.DocumentIssue:
					helpLink1.Portlet = "DocIssueConfig";
					ViewControl(GetDocIssueConfigView(e.Node.Checked), translator.GetTermValue("ClientLabel.DocIssueConfig"));
					break;
				case BusinessObjectType.DesignPart:
					helpLink1.Portlet = "ImportDesignPart";
					RemoveCurrentView();
					break;
				case BusinessObjectType.DocumentFile:
					helpLink1.Portlet = "ImportDocumentFile";
					RemoveCurrentView();
					break;
				// Any other type uses its enum name as the help page, but only if the help link
				// reports that page exists; otherwise the link is hidden.
				default:
                    if (helpLink1.isHelpPageAvailable(e.Node.Tag.ToString()))
                    {
                        helpLink1.Visible = true;
                        helpLink1.Portlet = e.Node.Tag.ToString();
                    }
                    else
                    {
                        helpLink1.Visible = false;
                        helpLink1.Portlet = "";
                    }
					RemoveCurrentView();
					break;
			}
		}
		#endregion

		/// <summary>
		/// Only disabling collapses the tree; enabling it again leaves the tree as it is.
		/// </summary>
		private void InboundIntegrationPackage_EnabledChanged(object sender, System.EventArgs e)
		{
			if (!this.Enabled)
			{
                treeView.CollapseAll();
			}
		}

        #region Private Methods
		/// <summary>
		/// Shows one view at a time: it removes the previous view, docks the new one to fill the
		/// panel, records it as currentView and sets the header text.
		/// </summary>
		private void ViewControl(UserControl control, string label)
		{
			if (currentView != null && detailPanel.Controls.Contains(currentView))
				detailPanel.Controls.Remove(currentView);

			configViewHeader.Text = label;
			control.Left = 0;
			control.Top = 0;
			control.Dock = DockStyle.Fill;
			currentView = control;
			detailPanel.Controls.Add(control);
		}

		/// <summary>
		/// Walks the whole tree depth-first, group nodes included, and sets each node's Checked
		/// from IMPORT/&lt;type&gt;/CHECKED. A missing or unparsable value gives false.
		/// </summary>
		private void InitializeTreeNodes(TreeNodeCollection nodeCollection)
		{
			foreach(TreeNode node in nodeCollection)
			{
				BusinessObjectType type = (BusinessObjectType)node.Tag;
				node.Checked = GetBoolValue(jobDriver.GetJobPropertyValue("IMPORT", type.ToString(), "CHECKED"), false);

				this.InitializeTreeNodes(node.Nodes);
			}
		}

		/// <summary>
		/// bool.Parse ignores case and surrounding whitespace, so "true" and " False " parse. Null,
		/// "" or "yes" throw and return defaultValue.
		/// </summary>
		private bool GetBoolValue(string stringValue, bool defaultValue)
		{
			try
			{
				return bool.Parse(stringValue);
			}
			catch
			{
				return defaultValue;
			}
		}

		/// <summary>
		/// True only when IMPORT/STANDARD/STANDARD is neither null nor empty.
		/// </summary>
		private bool StandardExist()
		{
			string sStandard = jobDriver.GetJobPropertyValue("IMPORT", "STANDARD", "STANDARD");
			if (sStandard != null)
			{
				if (sStandard != "")
					return true;
				else
					return false;
			}
			return false;
		}

		/// <summary>
		/// Looks at direct children only, so a grandchild's check does not count.
		/// </summary>
		private bool IsChildChecked(TreeNode parent)
		{
			foreach(TreeNode node in parent.Nodes)
			{
				if (node.Checked)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Every Get*View factory works the same way: it builds the control once with the current
		/// driver and translator, then reloads its values with the editable flag on each call.
		/// </summary>
		private ExportStandardConfiguration GetStandardConfigView(bool editable)
		{
			if (standardConfig == null)
			{
				standardConfig = new ExportStandardConfiguration(ActivePluginType.Import);
				standardConfig.JobDriver = jobDriver;
				standardConfig.Translator = translator;
			}
			standardConfig.InitializePropertyValues(editable);
			return standardConfig;
			
		}
		
		private ImportDesignObjectConfiguration GetObjectConfigView(bool editable)
		{
			if (importObjectConfig == null)
			{
                this.importObjectConfig = new ImportDesignObjectConfiguration(ActivePluginType.Import);
				this.importObjectConfig.JobDriver = this.jobDriver;
				this.importObjectConfig.Translator = this.translator;
			}
			this.importObjectConfig.InitializePropertyValues(editable);
			return this.importObjectConfig;	
		}
		
		private PlantConfiguration GetPlantConfigView(bool editable)
		{
			if (plantConfig == null)
			{
				plantConfig = new PlantConfiguration(ActivePluginType.Import);
				plantConfig.JobDriver = jobDriver;
				plantConfig.Translator = translator;
			}
			plantConfig.InitializePropertyValues(editable);
			return plantConfig;	
		}

		/// <summary>
		/// The site view gets the driver both through its constructor and through its property.
		/// </summary>
		private ImportSiteConfiguration GetSiteConfigView(bool editable)
		{
			if (siteConfig == null)
			{
				siteConfig = new ImportSiteConfiguration(jobDriver);
				siteConfig.JobDriver = jobDriver;
				siteConfig.Translator = translator;
			}
			siteConfig.InitializePropertyValues(editable);
			return siteConfig;	
		}

		private ImportDocumentIssueConfiguration GetDocIssueConfigView(bool editable)
		{
			if (docIssueConfig == null)
			{
				docIssueConfig = new ImportDocumentIssueConfiguration();
				docIssueConfig.Translator = translator;
				docIssueConfig.JobDriver = jobDriver;
			}
			docIssueConfig.InitializePropertyValues(editable);
			return docIssueConfig;	
		}

		#endregion

		#region Public Methods
		/// <summary>
		/// Must be called with handlers suspended, because setting Checked raises AfterCheck, which
		/// would write each loaded value straight back to the job.
		/// </summary>
		public void InitializeJobProperties()
		{
			bSuspendEvent = true;
			InitializeTreeNodes(treeView.Nodes);
			bSuspendEvent = false;
		}

		/// <summary>
		/// The header is cleared only when a view has been shown before; currentView stays set.
		/// </summary>
		public void RemoveCurrentView()
		{
			if (currentView != null)
			{
				this.detailPanel.Controls.Remove(currentView);
				configViewHeader.Text = "";
			}
		}

		/// <summary>
		/// Collapses the tree and takes the current view off the panel. Unlike RemoveCurrentView,
		/// it leaves the header text as it is.
		/// </summary>
		public void OnDefaultJobChanged()
		{
			treeView.CollapseAll();
			this.detailPanel.Controls.Remove(this.currentView);
		}

		/// <summary>
		/// Writes "False" to the CHECKED property of four fixed keys.
		/// </summary>
		public void SetInitialValues()
		{
			jobDriver.SetJobPropertyValue("IMPORT", "Configuration", "CHECKED", false.ToString());
			jobDriver.SetJobPropertyValue("IMPORT", "Assets", "CHECKED", false.ToString());
			jobDriver.SetJobPropertyValue("IMPORT", "Part", "CHECKED", false.ToString());
			jobDriver.SetJobPropertyValue("IMPORT", "Document", "CHECKED", false.ToString());
		}
		#endregion

		#region Properties
		/// <summary>
		/// Each assignment subscribes to the new driver's events and does not unsubscribe from an
		/// earlier driver, so assigning the same driver twice makes its handlers run twice.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public JobDriver JobDriver
		{
			set
			{
				jobDriver = value;
				jobDriver.DefaultJobChanged +=new EventHandler(jobDriver_DefaultJobChanged);
				jobDriver.ConnectionChanged += new EventHandler(jobDriver_ConnectionChanged);
			}
			get
			{
				return jobDriver;
			}
		}

        /// <summary>
        /// Write-only; passed through to the help link as its base URL.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string URL_Help_Base
        {
            set 
            { 
                helpLink1.BaseURL = value; 
            }
        }

		/// <summary>
		/// Setting the translator rebuilds the tree through InitializeTree and passes the new
		/// translator to every view already created. Views created later pick it up from the field.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public LocalizeEngine Translator
		{
			get
			{
				return translator;
			}
			set
			{
				translator = value; 
				treeView.Translator = value;
				treeView.InitializeTree();

				if (siteConfig != null)
				{
					siteConfig.Translator = value;
				}

				if (standardConfig != null)
				{
					standardConfig.Translator = value;
				}

				if (plantConfig != null)
				{
					plantConfig.Translator = value;
				}

				if (docIssueConfig != null)
				{
					docIssueConfig.Translator = value;
				}

				if (importObjectConfig != null)
				{
					importObjectConfig.Translator = value;
				}
				
			}
		}
		#endregion
	}
}
