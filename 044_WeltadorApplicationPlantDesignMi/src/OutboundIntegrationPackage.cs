using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Weltador.Application.PlantDesign.Migration.BusinessObjectConfiguration;
using Weltador.Application.PlantDesign.Driver;
using Weltador.Application.PlantDesign.Exceptions;
using Weltador.Application.PlantDesign.XmlLocalization;

namespace Weltador.Application.PlantDesign.Migration
{
	public class OutboundIntegrationPackage : System.Windows.Forms.UserControl
	{
		#region UI Control Declarations
		private System.Windows.Forms.Panel detailPanel;
		private BusinessObjectTreeView treeView;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.UserControl currentView;
		private System.Windows.Forms.Label configViewHeader;
		private Weltador.Application.PlantDesign.CommonControls.Help.HelpLink helpLink1;
		private System.Windows.Forms.Panel panelBackground;
		private System.Windows.Forms.Panel lblSpacer;
		#endregion

		#region Variable Declarations
		private bool bSuspendEvent=false;
		private bool templateChecked;
		private System.Collections.Hashtable ConfigViewTypes;
		private ExportStandardConfiguration standardConfig;
		private ExportDesignPartConfiguration designPartConfig;
		private ExportDesignObjectConfiguration designObjectConfig;
		private PlantConfiguration plantConfig;
		private ExportClassConfiguration classConfig;
		private ExportTechnicalClassConfiguration techClassConfig;
		private ExportAttributeConfiguration attrConfig;
		private ExportBasicDataConfiguration basicDataConfig;
		private ExportDocumentClassConfiguration documentClassConfig;
		private ExportDocumentIssueConfiguration documentIssueConfig;
		private ExportDocumentFileConfiguration documentFileConfig;
		private JobDriver jobDriver;
		private Weltador.Application.PlantDesign.XmlLocalization.LocalizeEngine translator;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		public OutboundIntegrationPackage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Initialize the config view types 
			ConfigViewTypes=new Hashtable();
		}
		
		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            this.detailPanel = new System.Windows.Forms.Panel();
            this.configViewHeader = new System.Windows.Forms.Label();
            this.treeView = new BusinessObjectTreeView();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.helpLink1 = new Weltador.Application.PlantDesign.CommonControls.Help.HelpLink();
            this.panelBackground = new System.Windows.Forms.Panel();
            this.lblSpacer = new System.Windows.Forms.Panel();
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
            this.detailPanel.TabIndex = 2;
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
            this.configViewHeader.TabIndex = 0;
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
            this.treeView.TabIndex = 2;
            this.treeView.Translator = null;
            this.treeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterCheck);
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(192, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(4, 328);
            this.splitter1.TabIndex = 3;
            this.splitter1.TabStop = false;
            // 
            // helpLink1
            // 
            this.helpLink1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.helpLink1.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.helpLink1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpLink1.Location = new System.Drawing.Point(328, -1);
            this.helpLink1.Name = "helpLink1";
            this.helpLink1.Size = new System.Drawing.Size(19, 16);
            this.helpLink1.TabIndex = 0;
            // 
            // panelBackground
            // 
            this.panelBackground.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelBackground.Controls.Add(this.detailPanel);
            this.panelBackground.Controls.Add(this.helpLink1);
            this.panelBackground.Controls.Add(this.lblSpacer);
            this.panelBackground.Controls.Add(this.configViewHeader);
            this.panelBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBackground.Location = new System.Drawing.Point(196, 0);
            this.panelBackground.Name = "panelBackground";
            this.panelBackground.Size = new System.Drawing.Size(348, 328);
            this.panelBackground.TabIndex = 4;
            // 
            // lblSpacer
            // 
            this.lblSpacer.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSpacer.Location = new System.Drawing.Point(0, 16);
            this.lblSpacer.Name = "lblSpacer";
            this.lblSpacer.Size = new System.Drawing.Size(346, 20);
            this.lblSpacer.TabIndex = 3;
            // 
            // OutboundIntegrationPackage
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.panelBackground);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.treeView);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "OutboundIntegrationPackage";
            this.Size = new System.Drawing.Size(544, 328);
            this.EnabledChanged += new System.EventHandler(this.OutboundIntegrationPackage_EnabledChanged);
            this.panelBackground.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#region Event Handling Methods

		// Event handler method for default job's change
		private void jobDriver_DefaultJobChanged(object sender, System.EventArgs e)
		{
			// Initialize the Property Values
			InitializeJobProperties();
		}

		// Event handler method for host's change
		private void jobDriver_ConnectionChanged(object sender, System.EventArgs e)
		{
			// Initialize the Property Values
			InitializeJobProperties();

			// Remove the detail view and collapse all nodes
			if(detailPanel.Controls.Count>0)
				detailPanel.Controls.RemoveAt(0);
			treeView.CollapseAll();

			// Clear the help information
			helpLink1.Visible=false;

			// Reset the config view header to blank string
			configViewHeader.Text="";
		}

		// Event handler method for checking a tree node. This saves the checked value in the job and
		//   shows the matching configuration view.
		private void treeView_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Suspend the event handler if required
			if(bSuspendEvent)
				return;

			// If the node is one of the main nodes and it has been checked without any checked child,
			//		uncheck it again
			BusinessObjectType	tagName	= (BusinessObjectType)e.Node.Tag;
			// Group nodes (Configuration, Parts, Objects, Documents) are never saved to the job
			// here; they stay checked only while at least one child is checked. Re-setting Checked
			// below re-enters this handler, which then finds the node unchecked and simply
			// returns.
			if(tagName.Equals(BusinessObjectType.Configuration) || 
				tagName.Equals(BusinessObjectType.Parts) || 
				tagName.Equals(BusinessObjectType.Objects)||
				tagName.Equals(BusinessObjectType.Documents))
			{
				// If node is checked but child node is not checked, unchecked current node.
				if (e.Node.Checked && !IsChildChecked(e.Node))
				{
					// This assignment raises AfterCheck again for the same node; the second pass
					// sees Checked false and exits at the return below, so there is no loop.
					e.Node.Checked = false;
				}
				return;
			}

			// Save the property value in Job
			JobDriver.SetJobPropertyValue("EXPORT", ((BusinessObjectType)e.Node.Tag).ToString(), "CHECKED",e.Node.Checked.ToString());

			// View the appropriate view according to the case
			switch((BusinessObjectType)e.Node.Tag)
			{
				// The job value was already written above, so each branch below only updates the
				// view or dependent options; a selected node shows its view and returns early,
				// skipping any dependent handling further down in its branch.
				case BusinessObjectType.ConfigStandard:
					if (e.Node.IsSelected)
					{
						ViewControl(GetStandardConfigView(e.Node.Checked, BusinessObjectType.ConfigStandard), translator.GetTermValue("ClientLabel.StandardConfig"));
						return;
					}
					// Handle the basic data's part. Even if configuration is not exported, basic data
					//		should be also checked off, if the configuration was unchecked and the characteristics
					//		is in standard mode
					if(!jobDriver.GetJobPropertyValue("EXPORT","Characteristics","OPTION").Equals("Standard") || !e.Node.Checked)
					{
						if(basicDataConfig != null)
						{
							jobDriver.SetJobPropertyValue("EXPORT","Attribute","Option","Template");
							jobDriver.SetJobPropertyValue("EXPORT","Characteristics","OPTION","All");
							// FindNode must return the Characteristics node; a null result here
							// throws. The same holds for every FindNode call in this class.
							basicDataConfig.InitializeBasicData(treeView.FindNode(BusinessObjectType.Characteristics).Checked, e.Node.Checked);
							basicDataConfig.ConfigureBasicDataNode(e.Node.Checked);
						}
					}
					break;
				case BusinessObjectType.PartStandard:
					if (e.Node.IsSelected)
					{
						ViewControl(GetStandardConfigView(e.Node.Checked, BusinessObjectType.PartStandard), translator.GetTermValue("ClientLabel.StandardConfig"));
						return;
					}
					break;
				case BusinessObjectType.Class:
					if (e.Node.IsSelected)
					{
						ViewControl(GetClassConfigView(e.Node.Checked), translator.GetTermValue("ClientLabel.ClassConfig"));
						return;
					}
					break;
				case BusinessObjectType.Plant :
					if (e.Node.IsSelected)
					{
						ViewControl(GetPlantConfigView(e.Node.Checked), translator.GetTermValue("ClientLabel.PlantConfig"));
						return;
					}
					break;
				case BusinessObjectType.DesignObject :
					if (e.Node.IsSelected)
					{
						ViewControl(GetDesignObjectConfigView(e.Node.Checked), translator.GetTermValue("ClientLabel.ObjectConfig"));
						return;
					}
					break;
				case BusinessObjectType.DesignPart :
					if (e.Node.IsSelected)
					{
						ViewControl(GetDesignPartConfigView(e.Node.Checked), translator.GetTermValue("ClientLabel.DesignPartConfig"));
						return;
					}
					break;
				case BusinessObjectType.DocumentClass :
					if (e.Node.IsSelected)
					{
						ViewControl(GetDocumentClassConfigView(e.Node.Checked), translator.GetTermValue("ClientLabel.DocClassConfig"));
						return;
					}
					break;
				case BusinessObjectType.DocumentIssue :
					if (e.Node.IsSelected)
					{
						ViewControl(GetDocumentIssueConfigView(e.Node.Checked), translator.GetTermValue("ClientLabel.DocIssueConfig"));
						return;
					}
					break;
				case BusinessObjectType.DocumentFile :
					if (e.Node.IsSelected)
					{
						ViewControl(GetDocumentFileConfigView(e.Node.Checked), translator.GetTermValue("ClientLabel.DocFileConfig"));
						return;
					}
					break;
					// If Characteristics has been checked off, we should remove saving the basic data option
				case BusinessObjectType.Characteristics :
					// Unchecking Characteristics clears its saved option first, so a later
					// template-mode pass that writes "All" is not mixed with a stale value.
					if(e.Node.Checked == false)
					{
						// If characteristics is unchecked, clear the value, because if configuration is in template mode,
						//		it sets the characteristics basicDataOption to "ALL" 
						JobDriver.SetJobPropertyValue("EXPORT","Characteristics","OPTION","");

						// The basic data config may not exist yet if its view was never opened; it
						// is created here with the same wiring as GetBasicDataConfigView so that
						// ClearData has an object to act on.
						if(basicDataConfig==null)
						{
							basicDataConfig=new ExportBasicDataConfiguration();
							basicDataConfig.JobDriver=jobDriver;
							basicDataConfig.Translator=translator;
							basicDataConfig.DisableChildren += new ExportBasicDataConfiguration.BasicDataOptionHandler(basicDataConfig_DisableChildren);
							basicDataConfig.CheckChildren += new System.EventHandler(basicDataConfig_CheckChildren);
						}
						basicDataConfig.ClearData();
					}
					if(e.Node.IsSelected)
					{
						ViewControl(GetBasicDataConfigView(e.Node.IsSelected,e.Node.Checked), translator.GetTermValue("ClientLabel.BasicDataConfig"));
						return;
					}
					break;
				case BusinessObjectType.TechnicalClass :
					Color tcColor=e.Node.ForeColor;
					// Silver forecolor marks a read-only node in template mode. Forcing Checked
					// back to true re-enters this handler, which then takes the same branch with
					// Checked true and stops.
					if(tcColor.Equals(Color.Silver))
					{
						if(e.Node.Checked==false)
							e.Node.Checked=true; // Template case -> if unchecked, check it back
					}
					else if(e.Node.IsSelected) // Check normal case -> view it
					{
						ViewControl(GetTechnicalClassConfigView(e.Node.Checked), translator.GetTermValue("ClientLabel.TechClassConfig"));
						return;
					}
					break;
				case BusinessObjectType.Attributes :
					Color aColor=e.Node.ForeColor;
					if(aColor.Equals(Color.Silver))
					{
						if(e.Node.Checked==false)
							e.Node.Checked=true; // Template case -> if unchecked, check it back
					}
					else 
					{
						if(e.Node.IsSelected) // Check normal case -> view it
						{
							ViewControl(GetAttributeConfigView(e.Node.Checked), translator.GetTermValue("ClientLabel.AttrConfig"));
							return;
						}
						// An attributes node that is not selected and is not read-only switches
						// the attribute option to "Filter" on any check change, whether it was
						// checked or unchecked.
						jobDriver.SetJobPropertyValue("EXPORT","Attribute","Option","Filter");
					}
					break;
				case BusinessObjectType.Template :
					Color tColor=e.Node.ForeColor;
					if(tColor.Equals(Color.Silver))
					{
						if(e.Node.Checked==false)
							e.Node.Checked=true; // If the standard is read only & unchecked, check it back 
					}
					else
					{
						// needs to redraw if attributes is selected when template is changed
						templateChecked=e.Node.Checked;
						// Unchecking the template switches attributes to filter mode; checking it
						// leaves the option as it was.
						if(templateChecked==false)
							jobDriver.SetJobPropertyValue("EXPORT","Attribute","Option","Filter");
						// The attribute view reads the template state in GetAttributeConfigView,
						// so it is rebuilt here when it is the one on screen.
						if(treeView.SelectedNode!=null && treeView.SelectedNode.Tag.Equals(BusinessObjectType.Attributes))
						{
							ViewControl(GetAttributeConfigView(treeView.SelectedNode.Checked), translator.GetTermValue("ClientLabel.AttrConfig"));
							return;
						}
					}
					break;
				case BusinessObjectType.AttributeValues :
				case BusinessObjectType.Group :
				case BusinessObjectType.GroupSpecification :
					// For these nodes a read-only (silver) node cannot be unchecked; any other
					// change has no side effects beyond the saved job value.
					if(e.Node.ForeColor.Equals(Color.Silver) && e.Node.Checked==false)
						e.Node.Checked=true;
					break;
				case BusinessObjectType.DesignPartChars :
				case BusinessObjectType.DesignObjectChars:
					// Checking either chars node enables the Attributes node; unchecking does not
					// disable it again.
					if(e.Node.Checked)
						treeView.EnableDisableOtherBO(BusinessObjectType.Attributes, true);
					break;
				default:  // If the node is selected, clear the header
					if(e.Node.IsSelected)
						configViewHeader.Text = "";
					break;
			}
		}

		// Event handler method for selecting a tree node. This shows the matching configuration view and help page
		private void treeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Make the help UserControl visible
			helpLink1.Visible = true;
			// Selecting a node never changes job values by itself except through the
			// ConfigStandard path in GetStandardConfigView, which can rewrite the attribute and
			// characteristics options.
			switch ((BusinessObjectType) e.Node.Tag)
			{
				case BusinessObjectType.Configuration:
					this.helpLink1.Portlet = "ExpConfig";
					break;
				case BusinessObjectType.ConfigStandard:
				case BusinessObjectType.PartStandard:
					this.helpLink1.Portlet = "Standard";
					ViewControl(GetStandardConfigView(e.Node.Checked,(BusinessObjectType)e.Node.Tag), translator.GetTermValue("ClientLabel.StandardConfig")) ;
					break;
				case BusinessObjectType.Class:
					this.helpLink1.Portlet = "Class";
					ViewControl(GetClassConfigView(e.Node.Checked), translator.GetTermValue("ClientLabel.ClassConfig")) ;
					break;
				case BusinessObjectType.Characteristics:
					this.helpLink1.Portlet = "BasicData";
					ViewControl(GetBasicDataConfigView(e.Node.IsSelected, e.Node.Checked), translator.GetTermValue("ClientLabel.BasicDataConfig"));
					break;
				case BusinessObjectType.TechnicalClass:
					this.helpLink1.Portlet = "TechnicalClass";
					Color tcColor=e.Node.ForeColor;
					// If the node is gray colored, need to send always unchecked, because if the checkbox is disabled
					//	(but when it is in online mode), the checked values are NOT send.
					if(tcColor.Equals(Color.Silver))
						ViewControl(GetTechnicalClassConfigView(false), translator.GetTermValue("ClientLabel.TechClassConfig"));
					else
						ViewControl(GetTechnicalClassConfigView(e.Node.Checked), translator.GetTermValue("ClientLabel.TechClassConfig"));
					break;
				case BusinessObjectType.Attributes:
					this.helpLink1.Portlet = "Attribute"; 
					// If the node is gray colored, need to send always unchecked, because if the checkbox is disabled
					//	(but when it is in online mode), the checked values are NOT send.
					if(e.Node.ForeColor.Equals(Color.Silver))
						ViewControl(GetAttributeConfigView(false), translator.GetTermValue("ClientLabel.AttrConfig"));
					else
						ViewControl(GetAttributeConfigView(e.Node.Checked), translator.GetTermValue("ClientLabel.AttrConfig"));
					break;
				case BusinessObjectType.Plant:
					this.helpLink1.Portlet = "Plant";
					ViewControl(GetPlantConfigView(e.Node.Checked), translator.GetTermValue("ClientLabel.PlantConfig"));
					break;
				case BusinessObjectType.DesignObject:
					this.helpLink1.Portlet = "Object";
					ViewControl(GetDesignObjectConfigView(e.Node.Checked), translator.GetTermValue("ClientLabel.ObjectConfig"));
					break;
				case BusinessObjectType.DesignPart:
					this.helpLink1.Portlet = "DesignPart";
					ViewControl(GetDesignPartConfigView(e.Node.Checked), translator.GetTermValue("ClientLabel.DesignPartConfig"));
					break;
				case BusinessObjectType.DocumentClass:
					this.helpLink1.Portlet = "DocumentClass";
					ViewControl(GetDocumentClassConfigView(e.Node.Checked), translator.GetTermValue("ClientLabel.DocClassConfig"));
					break;
				case BusinessObjectType.DocumentIssue:
					this.helpLink1.Portlet = "DocIssue";
					ViewControl(GetDocumentIssueConfigView(e.Node.Checked), translator.GetTermValue("ClientLabel.DocIssueConfig"));
					break;
				case BusinessObjectType.DocumentFile:
					this.helpLink1.Portlet = "DocumentFile";
					ViewControl(GetDocumentFileConfigView(e.Node.Checked), translator.GetTermValue("ClientLabel.DocFileConfig"));
					break;
					// Function Node
				default:
				{
					// Make the help_link visible
					if(helpLink1.isHelpPageAvailable(e.Node.Tag.ToString()))
					{
						helpLink1.Visible = true;
						helpLink1.Portlet = e.Node.Tag.ToString();
					}
					else
					{
						helpLink1.Visible = false;
						helpLink1.Portlet="";
					}
					RemoveCurrentView();
					break;
				}
			}
		}

		#region Event handling methods from basic data and design object config
		private void basicDataConfig_DisableChildren(object sender, BasicDataOptionEventArgs e)
		{
			// Any other radio button value leaves the children's enabled state unchanged.
			if(e.SelectedRb.Equals("All"))
				treeView.EnableDisableChildren(BusinessObjectType.Characteristics, true);
			else if(e.SelectedRb.Equals("Standard"))
				treeView.EnableDisableChildren(BusinessObjectType.Characteristics, false);
		}

		private void basicDataConfig_CheckChildren(object sender, System.EventArgs e)
		{
			treeView.CheckBasicDataChildren(BusinessObjectType.Characteristics);
		}
		#endregion

		// Event Handler method for EnabledChanged, used for Integrator when disabling it. If it is
		//		disabled, collapse all the nodes.
		private void OutboundIntegrationPackage_EnabledChanged(object sender, System.EventArgs e)
		{
			if(!this.Enabled)
				treeView.CollapseAll();
		}

		#endregion

		#region Private Methods
		// Method that sets tree nodes' values saved in Job
		private void InitializeTreeNodes(System.Windows.Forms.TreeNodeCollection nodeCollection)
		{
			BusinessObjectType tagName;
			foreach(System.Windows.Forms.TreeNode node in nodeCollection)
			{
				// Every node tag must be a BusinessObjectType; a different tag makes this cast
				// throw.
				tagName = (BusinessObjectType)node.Tag;

				// Set all the BO types other than attribute group's sub node (standard, specification)
				node.Checked = GetBoolValue(JobDriver.GetJobPropertyValue("EXPORT",tagName.ToString(),"CHECKED"), false);

				// If tagname is "Characteristics" and the option is not standard, then enable the children 
				if(tagName.ToString().Equals("Characteristics"))
				{
					// Children stay enabled for any option other than "Standard", including an
					// empty or missing value.
					treeView.EnableDisableChildren(BusinessObjectType.Characteristics, !JobDriver.GetJobPropertyValue("EXPORT","Characteristics","OPTION").Equals("Standard"));
				}
				// Handle for the child nodes
				InitializeTreeNodes(node.Nodes);
			}
		}

		/// <summary>
		/// bool.Parse accepts only "True" or "False" (case-insensitive, with surrounding whitespace
		/// allowed); null or any other text returns the default.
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

		private bool StandardExist()
		{
			string standardName=jobDriver.GetJobPropertyValue("EXPORT","STANDARD","STANDARD");
			if(standardName!=null)
			{
				if(!standardName.Equals(""))
					return true;
				else
					return false;
			}
			else
				return false;
		}

		/// <summary>
		/// Only one view is shown at a time; the previous one is detached first. The views are
		/// cached, so the same instance may be added again later.
		/// </summary>
		private void ViewControl(UserControl control, string label)
		{
			// Remove the current configView if the userControl is already displayed
			if(currentView != null && detailPanel.Controls.Contains(currentView))
				RemoveCurrentView();

			// Set the header text
			configViewHeader.Text = label;

			// Set the config view's position
			control.Left = 0;
			control.Top = 0;
			control.Dock = DockStyle.Fill;
			currentView = control ;

			// Add the control to be viewed to the detail panel
			detailPanel.Controls.Add(control);
		}

		private bool IsChildChecked(System.Windows.Forms.TreeNode parent)
		{
			// Only direct children are checked; grandchildren are not examined.
			foreach(System.Windows.Forms.TreeNode child in parent.Nodes)
			{
				if(child.Checked)
					return true;
			}
			return false;
		}

		#region View Getters
		// Getter for Standard Configuration View
		private ExportStandardConfiguration GetStandardConfigView(bool editable, BusinessObjectType stdType)
		{
			// Each config view is created once, on first use, and reused afterwards; the job
			// driver and translator must already be set by then.
			if(standardConfig==null)
			{
				standardConfig=new ExportStandardConfiguration(ActivePluginType.Export);
				standardConfig.JobDriver=jobDriver;
				standardConfig.Translator=translator;
			}
			standardConfig.InitializePropertyValues(editable);

			// Unchecking the configuration standard pushes the same template/"All" defaults as the
			// AfterCheck handler, but only if the basic data view already exists.
			if(stdType.Equals(BusinessObjectType.ConfigStandard))
			{
				if(editable==false)
				{
					if(basicDataConfig != null)
					{
						jobDriver.SetJobPropertyValue("EXPORT","Attribute","Option","Template");
						jobDriver.SetJobPropertyValue("EXPORT","Characteristics","OPTION","All");
						basicDataConfig.InitializeBasicData(treeView.FindNode(BusinessObjectType.Characteristics).Checked, false);
						basicDataConfig.ConfigureBasicDataNode(editable);
					}
				}
			}
			return standardConfig;
		}

		// Getter for Class Configuration View
		private ExportClassConfiguration GetClassConfigView(bool editable)
		{
			if(classConfig==null)
			{
				classConfig=new ExportClassConfiguration();
				classConfig.JobDriver=jobDriver;
				classConfig.Translator=translator;
			}
			classConfig.InitializePropertyValues(editable);
			return classConfig;
		}

		//Getter for Plant Configuration View
		private PlantConfiguration GetPlantConfigView(bool editable)
		{
			if(plantConfig==null)
			{
				plantConfig=new PlantConfiguration(ActivePluginType.Export);
				plantConfig.JobDriver=jobDriver;
				plantConfig.Translator=translator;
			}
			plantConfig.InitializePropertyValues(editable);
			return plantConfig;
		}

		// Getter for Design Part Configuration View
		private ExportDesignPartConfiguration GetDesignPartConfigView(bool editable)
		{
			if(designPartConfig==null)
			{
				designPartConfig=new ExportDesignPartConfiguration();
				designPartConfig.JobDriver=jobDriver;
				designPartConfig.Translator=translator;
			}
			designPartConfig.InitializePropertyValues(editable);
			return designPartConfig;
		}

		// Getter for Design Object Configuration View
		private ExportDesignObjectConfiguration GetDesignObjectConfigView(bool editable)
		{
			if(designObjectConfig==null)
			{
				designObjectConfig=new ExportDesignObjectConfiguration();
				designObjectConfig.JobDriver=jobDriver;
				designObjectConfig.Translator=translator;
			}
			designObjectConfig.InitializePropertyValues(editable);
			return designObjectConfig;
		}

		//Getter for Basic Data Configuration view
		private ExportBasicDataConfiguration GetBasicDataConfigView(bool selected, bool editable)
		{
			if(basicDataConfig==null)
			{
				basicDataConfig=new ExportBasicDataConfiguration();
				basicDataConfig.JobDriver=jobDriver;
				basicDataConfig.Translator=translator;
				basicDataConfig.DisableChildren += new ExportBasicDataConfiguration.BasicDataOptionHandler(basicDataConfig_DisableChildren);
				basicDataConfig.CheckChildren += new System.EventHandler(basicDataConfig_CheckChildren);
			}
			// The second argument tells the basic data view whether the configuration standard
			// node is checked.
			if(treeView.FindNode(BusinessObjectType.ConfigStandard).Checked == false)
			{
				basicDataConfig.InitializeBasicData(editable, false);
			}
			else
			{
				basicDataConfig.InitializeBasicData(editable, true);
			}
			return basicDataConfig;
		}

		// Getter for Techcnical Class Config View
		private ExportTechnicalClassConfiguration GetTechnicalClassConfigView(bool editable)
		{
			if(techClassConfig==null)
			{
				techClassConfig=new ExportTechnicalClassConfiguration();
				techClassConfig.JobDriver=jobDriver;
				techClassConfig.Translator=translator;
			}
			techClassConfig.InitializePropertyValues(editable);
			return techClassConfig;
		}

		// Getter for Attribute Config View
		private ExportAttributeConfiguration GetAttributeConfigView(bool editable)
		{
			if(attrConfig==null)
			{
				attrConfig=new ExportAttributeConfiguration();
				attrConfig.JobDriver=jobDriver;
				attrConfig.Translator=translator;
			}
			// The attribute view depends on the template node's state, so the template node must
			// exist in the tree.
			attrConfig.InitializePropertyValues(editable, treeView.FindNode(BusinessObjectType.Template).Checked);
			return attrConfig;
		}

		// Getter for Document Class Config View
		private ExportDocumentClassConfiguration GetDocumentClassConfigView(bool editable)
		{
			if(documentClassConfig==null)
			{
				documentClassConfig=new ExportDocumentClassConfiguration();
				documentClassConfig.JobDriver=jobDriver;
				documentClassConfig.Translator=translator;
			}
			documentClassConfig.InitializePropertyValues(editable);
			return documentClassConfig;
		}

		// Getter for Document Issue Config View
		private ExportDocumentIssueConfiguration GetDocumentIssueConfigView(bool editable)
		{
			if(documentIssueConfig==null)
			{
				documentIssueConfig=new ExportDocumentIssueConfiguration();
				documentIssueConfig.JobDriver=jobDriver;
				documentIssueConfig.Translator=translator;
			}
			documentIssueConfig.InitializePropertyValues(editable);
			return documentIssueConfig;
		}

		// Getter for Document File Config View
		private ExportDocumentFileConfiguration GetDocumentFileConfigView(bool editable)
		{
			if(documentFileConfig==null)
			{
				documentFileConfig=new ExportDocumentFileConfiguration();
				documentFileConfig.JobDriver=jobDriver;
				documentFileConfig.Translator=translator;
			}
			documentFileConfig.InitializePropertyValues(editable);
			return documentFileConfig;
		}
		#endregion
		#endregion

		#region Public Methods
		// Method that initializes the treeView
		public void InitializeIntegrationPackages()
		{
			if(detailPanel.Controls.Count>0)
				detailPanel.Controls.RemoveAt(0);
			treeView.CollapseAll();
		} 

		// Method that removes current Configuration View
		public void RemoveCurrentView()
		{
			if (currentView != null)
			{
				detailPanel.Controls.Remove(currentView);
				configViewHeader.Text="";
			}
		}

		// Method that initializes property values.
		public void InitializeJobProperties() 
		{
			// Suppresses AfterCheck while the tree is filled from the job, so the loaded values
			// are not written back and their side effects do not run. If InitializeTreeNodes
			// throws, the flag stays true.
			bSuspendEvent = true;
			InitializeTreeNodes(treeView.Nodes);
			bSuspendEvent = false; 
		}

		// Method that sets values to unchecked, in order to use it when connecting to a job
		public void UncheckMainNodes()
		{
			// These assignments are not suspended, so AfterCheck runs for each node. The
			// group-node branch returns before anything is saved, so the job is left unchanged.
			treeView.FindNode(BusinessObjectType.Configuration).Checked=false;
			treeView.FindNode(BusinessObjectType.Parts).Checked=false;
			treeView.FindNode(BusinessObjectType.Objects).Checked=false;
			treeView.FindNode(BusinessObjectType.Documents).Checked=false;
		}

		// Method is used when performing Close Outbound Package, thru Menu Driver, especially to initialize the detail panel, 
		// since the current view is specific to Job and User, so both values need to be ""
		public void OnDefaultJobChanged()
		{
			// Collapse the nodes
			treeView.CollapseAll();

			// Takes off the current view. We deliberately do not use RemoveCurrentView() method here
			//	since RemoveCurrentView() methods removes the configHeader as well. In this case
			//	we have to keep the configHeader
			detailPanel.Controls.Remove(currentView);
		}

		// Method is used to reset the checked values of the main nodes on load of the Plug-in
		public void SetInitialValues()
		{
			// The keys written here ("Assets", "Part", "Document") are not the same names as the
			// group tags checked in AfterCheck.
			jobDriver.SetJobPropertyValue("EXPORT","Configuration","CHECKED",false.ToString());
			jobDriver.SetJobPropertyValue("EXPORT","Assets","CHECKED",false.ToString());
			jobDriver.SetJobPropertyValue("EXPORT","Part","CHECKED",false.ToString());
			jobDriver.SetJobPropertyValue("EXPORT","Document","CHECKED",false.ToString());
		}
		#endregion

		#region Public Properties
		// Property JobDriver (set)
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public JobDriver JobDriver 
		{
			get{return jobDriver;}
			set
			{ 
				// Handlers are added on every assignment without removing old ones; setting the
				// same driver twice makes both events fire twice. A null value throws.
				jobDriver = value; 

				// Add the EventHandlers
				jobDriver.DefaultJobChanged += new System.EventHandler(this.jobDriver_DefaultJobChanged);
				jobDriver.ConnectionChanged += new	System.EventHandler(this.jobDriver_ConnectionChanged);
			}
		}

		// Property Base URL for HelpLink UserControl
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string URL_Help_Base
		{
			set{ helpLink1.BaseURL = value; }
		}

		// Property Translator
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Weltador.Application.PlantDesign.XmlLocalization.LocalizeEngine Translator
		{
			get{return this.translator;}
			set
			{
				this.translator=value;

				// Set in tree view
				treeView.Translator=value;
				// The tree is rebuilt each time a translator is set, because InitializeTree reads
				// the tree view's Translator property, which must be assigned first.
				treeView.InitializeTree(); // Initialize tree here, since the tree view uses this property in InitializeTree()

				// Pass it to config's properties
				if(standardConfig!=null)
					standardConfig.Translator=value;
				if(designPartConfig!=null)
					designPartConfig.Translator=value;
				if(designObjectConfig!=null)
					designObjectConfig.Translator=value;
				if(plantConfig!=null)
					plantConfig.Translator=value;
				if(classConfig!=null)
					classConfig.Translator=value;
				if(techClassConfig!=null)
					techClassConfig.Translator=value;
				if(attrConfig!=null)
					attrConfig.Translator=value;
				if(basicDataConfig!=null)
					basicDataConfig.Translator=value;
				if(documentClassConfig!=null)
					documentClassConfig.Translator=value;
				if(documentIssueConfig!=null)
					documentIssueConfig.Translator=value;
				if(documentFileConfig!=null)
					documentFileConfig.Translator=value;

			}
		}
		#endregion
	}
}
