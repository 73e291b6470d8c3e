/*
 * Builds a themed start page on top of ElredorDataFeatureBase. InitializeComponent lays out a
 * header label, a read-only description box, two main and two related task links with icons, three
 * action panels, a left image pane and a watermark. The public appearance properties forward to
 * those child controls; the action panel properties write to all three panels and read from the
 * related tasks panel. When the control is created, SetTheme runs the base theming and then
 * SetThemeVariables, which fetches each color and font from ElredorThemeManager under the class
 * name. The page reports itself as a start page in navigation view mode.
 */
#region Using directives

using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.ThemeManager;
using Weltador.Elredor.Windows.Forms;
using Weltador.Elredor.Windows.Forms.Interfaces;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion //Using directives

namespace Weltador.Elredor.Feature
{
	/// <summary>
    /// Summary description for ElredorStartPageFeatureBase.
    /// </summary>
    public class ElredorStartPageFeatureBase : ElredorDataFeatureBase, IElredorThemeable, IElredorStartPage
    {
        #region Class Protected Fields
        /// <summary>
        /// The child controls are protected so derived start pages can fill in texts, images and
        /// link targets; InitializeComponent creates and places all of them.
        /// </summary>
        protected ElredorActionPanel elredorActionPanelRelatedTasks;
        protected ElredorActionPanel elredorActionPanelLearnAbout;
        protected ElredorActionPanel elredorActionPanelStatistics;
        protected ElredorLabel elredorLabelHeaderText;
        protected ElredorLinkLabel elredorLinkLabelMainTask1;
        protected ElredorLinkLabel elredorLinkLabelMainTask2;
        protected ElredorLinkLabel elredorLinkLabelRelatedTask1;
        protected ElredorLinkLabel elredorLinkLabelRelatedTask2;
        protected PictureBox pictureBoxFeatureImage;
        protected PictureBox pictureBoxMainTask1;
        protected PictureBox pictureBoxMainTask2;
        protected PictureBox pictureBoxWatermark;
        protected RichTextBox richTextBoxStandardText;
        protected PictureBox pictureBoxRelatedTask1;
        protected PictureBox pictureBoxRelatedTask2;
        #endregion Class Protected Fields

        #region Private Fields
        /// <summary>
        /// This pane is private, so derived pages reach it only through LeftPaneBackColor; it holds
        /// the feature image.
        /// </summary>
        private ElredorPanel elredorPanelLeftPane;
        #endregion Private Fields

        #region Designer created fields
        /// <summary>
        /// Designer container; Dispose releases it only when it is not null.
        /// </summary>
        private System.ComponentModel.Container components = null;
        #endregion Designer created fields

        #region Constructors
        /// <summary>
		/// Initializes a new instance of the ElredorStartPageFeatureBase class.
		/// </summary>
        public ElredorStartPageFeatureBase()
        {
            // Required for WinForms Designer support
            InitializeComponent();
            
			// Matches the text box and watermark to the page background as it stands once
			// InitializeComponent has finished, so both blend into the page instead of showing
			// their own default color.
			richTextBoxStandardText.BackColor = this.BackColor;
            pictureBoxWatermark.BackColor = this.BackColor;
        }
        #endregion Constructors

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Container-held components are released only on an explicit Dispose (disposing true),
            // never from a finalizer path, and the null check avoids a NullReferenceException when
            // no container exists.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            // Always runs, so the base class frees its own resources whatever path was taken
            // above.
            base.Dispose(disposing);
        }
        #endregion //Dispose

        #region InitializeComponent
        /// <summary>
        /// Creates every child before configuring any of them, suspends layout and wraps each
        /// picture box in BeginInit/EndInit so settings apply as one batch, and then pulls size,
        /// position and images from the resource file keyed by control name. It registers the four
        /// task links with CommandManager. Controls.Add order sets the z-order: the first control
        /// added is in front, so the watermark, which is added last, sits behind everything.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElredorStartPageFeatureBase));
            this.pictureBoxWatermark = new System.Windows.Forms.PictureBox();
            this.elredorPanelLeftPane = new Weltador.Elredor.Windows.Forms.ElredorPanel();
            this.pictureBoxFeatureImage = new System.Windows.Forms.PictureBox();
            this.elredorLabelHeaderText = new Weltador.Elredor.Windows.Forms.ElredorLabel();
            this.richTextBoxStandardText = new System.Windows.Forms.RichTextBox();
            this.elredorLinkLabelMainTask2 = new Weltador.Elredor.Windows.Forms.ElredorLinkLabel();
            this.pictureBoxMainTask2 = new System.Windows.Forms.PictureBox();
            this.elredorLinkLabelMainTask1 = new Weltador.Elredor.Windows.Forms.ElredorLinkLabel();
            this.pictureBoxMainTask1 = new System.Windows.Forms.PictureBox();
            this.elredorActionPanelRelatedTasks = new Weltador.Elredor.Windows.Forms.ElredorActionPanel();
            this.elredorLinkLabelRelatedTask2 = new Weltador.Elredor.Windows.Forms.ElredorLinkLabel();
            this.pictureBoxRelatedTask2 = new System.Windows.Forms.PictureBox();
            this.elredorLinkLabelRelatedTask1 = new Weltador.Elredor.Windows.Forms.ElredorLinkLabel();
            this.pictureBoxRelatedTask1 = new System.Windows.Forms.PictureBox();
            this.elredorActionPanelLearnAbout = new Weltador.Elredor.Windows.Forms.ElredorActionPanel();
            this.elredorActionPanelStatistics = new Weltador.Elredor.Windows.Forms.ElredorActionPanel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWatermark)).BeginInit();
            this.elredorPanelLeftPane.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFeatureImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMainTask2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMainTask1)).BeginInit();
            this.elredorActionPanelRelatedTasks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRelatedTask2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRelatedTask1)).BeginInit();
            this.SuspendLayout();
            // 
            // CommandManager
            // 
            this.CommandManager.Components.Add(this.elredorLinkLabelRelatedTask2);
            this.CommandManager.Components.Add(this.elredorLinkLabelRelatedTask1);
            this.CommandManager.Components.Add(this.elredorLinkLabelMainTask2);
            this.CommandManager.Components.Add(this.elredorLinkLabelMainTask1);
            // 
            // pictureBoxWatermark
            // 
            resources.ApplyResources(this.pictureBoxWatermark, "pictureBoxWatermark");
            this.pictureBoxWatermark.Name = "pictureBoxWatermark";
            this.pictureBoxWatermark.TabStop = false;
            // 
            // elredorPanelLeftPane
            // 
            this.elredorPanelLeftPane.BackColor = System.Drawing.Color.WhiteSmoke;
            this.elredorPanelLeftPane.Controls.Add(this.pictureBoxFeatureImage);
            resources.ApplyResources(this.elredorPanelLeftPane, "elredorPanelLeftPane");
            this.elredorPanelLeftPane.Name = "elredorPanelLeftPane";
            // 
            // pictureBoxFeatureImage
            // 
            resources.ApplyResources(this.pictureBoxFeatureImage, "pictureBoxFeatureImage");
            this.pictureBoxFeatureImage.Name = "pictureBoxFeatureImage";
            this.pictureBoxFeatureImage.TabStop = false;
            // 
            // elredorLabelHeaderText
            // 
            resources.ApplyResources(this.elredorLabelHeaderText, "elredorLabelHeaderText");
            this.elredorLabelHeaderText.AutoHandleUpdatable = true;
            this.elredorLabelHeaderText.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.elredorLabelHeaderText.ForeColor = System.Drawing.Color.Gray;
            this.elredorLabelHeaderText.Name = "elredorLabelHeaderText";
            this.elredorLabelHeaderText.Updatable = false;
            // 
            // richTextBoxStandardText
            // 
            resources.ApplyResources(this.richTextBoxStandardText, "richTextBoxStandardText");
            this.richTextBoxStandardText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBoxStandardText.ForeColor = System.Drawing.Color.Gray;
            this.richTextBoxStandardText.Name = "richTextBoxStandardText";
            this.richTextBoxStandardText.ReadOnly = true;
            // 
            // elredorLinkLabelMainTask2
            // 
            this.elredorLinkLabelMainTask2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.elredorLinkLabelMainTask2, "elredorLinkLabelMainTask2");
            this.elredorLinkLabelMainTask2.Name = "elredorLinkLabelMainTask2";
            this.elredorLinkLabelMainTask2.TabStop = true;
            this.elredorLinkLabelMainTask2.Url = "";
            // 
            // pictureBoxMainTask2
            // 
            resources.ApplyResources(this.pictureBoxMainTask2, "pictureBoxMainTask2");
            this.pictureBoxMainTask2.Name = "pictureBoxMainTask2";
            this.pictureBoxMainTask2.TabStop = false;
            // 
            // elredorLinkLabelMainTask1
            // 
            this.elredorLinkLabelMainTask1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.elredorLinkLabelMainTask1, "elredorLinkLabelMainTask1");
            this.elredorLinkLabelMainTask1.Name = "elredorLinkLabelMainTask1";
            this.elredorLinkLabelMainTask1.TabStop = true;
            this.elredorLinkLabelMainTask1.Url = "";
            // 
            // pictureBoxMainTask1
            // 
            resources.ApplyResources(this.pictureBoxMainTask1, "pictureBoxMainTask1");
            this.pictureBoxMainTask1.Name = "pictureBoxMainTask1";
            this.pictureBoxMainTask1.TabStop = false;
            // 
            // elredorActionPanelRelatedTasks
            // 
            resources.ApplyResources(this.elredorActionPanelRelatedTasks, "elredorActionPanelRelatedTasks");
            this.elredorActionPanelRelatedTasks.Controls.Add(this.pictureBoxRelatedTask1);
            this.elredorActionPanelRelatedTasks.Controls.Add(this.elredorLinkLabelRelatedTask1);
            this.elredorActionPanelRelatedTasks.Controls.Add(this.pictureBoxRelatedTask2);
            this.elredorActionPanelRelatedTasks.Controls.Add(this.elredorLinkLabelRelatedTask2);
            this.elredorActionPanelRelatedTasks.Name = "elredorActionPanelRelatedTasks";
            this.elredorActionPanelRelatedTasks.UseThemes = false;
            // 
            // elredorLinkLabelRelatedTask2
            // 
            this.elredorLinkLabelRelatedTask2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.elredorLinkLabelRelatedTask2, "elredorLinkLabelRelatedTask2");
            this.elredorLinkLabelRelatedTask2.Name = "elredorLinkLabelRelatedTask2";
            this.elredorLinkLabelRelatedTask2.TabStop = true;
            this.elredorLinkLabelRelatedTask2.Url = "";
            // 
            // pictureBoxRelatedTask2
            // 
            resources.ApplyResources(this.pictureBoxRelatedTask2, "pictureBoxRelatedTask2");
            this.pictureBoxRelatedTask2.Name = "pictureBoxRelatedTask2";
            this.pictureBoxRelatedTask2.TabStop = false;
            // 
            // elredorLinkLabelRelatedTask1
            // 
            this.elredorLinkLabelRelatedTask1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.elredorLinkLabelRelatedTask1, "elredorLinkLabelRelatedTask1");
            this.elredorLinkLabelRelatedTask1.Name = "elredorLinkLabelRelatedTask1";
            this.elredorLinkLabelRelatedTask1.TabStop = true;
            this.elredorLinkLabelRelatedTask1.Url = "";
            // 
            // pictureBoxRelatedTask1
            // 
            resources.ApplyResources(this.pictureBoxRelatedTask1, "pictureBoxRelatedTask1");
            this.pictureBoxRelatedTask1.Name = "pictureBoxRelatedTask1";
            this.pictureBoxRelatedTask1.TabStop = false;
            // 
            // elredorActionPanelLearnAbout
            // 
            resources.ApplyResources(this.elredorActionPanelLearnAbout, "elredorActionPanelLearnAbout");
            this.elredorActionPanelLearnAbout.Name = "elredorActionPanelLearnAbout";
            this.elredorActionPanelLearnAbout.UseThemes = false;
            // 
            // elredorActionPanelStatistics
            // 
            resources.ApplyResources(this.elredorActionPanelStatistics, "elredorActionPanelStatistics");
            this.elredorActionPanelStatistics.Name = "elredorActionPanelStatistics";
            this.elredorActionPanelStatistics.UseThemes = false;
            // 
            // ElredorStartPageFeatureBase
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.elredorActionPanelStatistics);
            this.Controls.Add(this.elredorActionPanelLearnAbout);
            this.Controls.Add(this.elredorActionPanelRelatedTasks);
            this.Controls.Add(this.elredorLinkLabelMainTask1);
            this.Controls.Add(this.pictureBoxMainTask1);
            this.Controls.Add(this.elredorLinkLabelMainTask2);
            this.Controls.Add(this.pictureBoxMainTask2);
            this.Controls.Add(this.richTextBoxStandardText);
            this.Controls.Add(this.elredorLabelHeaderText);
            this.Controls.Add(this.elredorPanelLeftPane);
            this.Controls.Add(this.pictureBoxWatermark);
            this.Name = "ElredorStartPageFeatureBase";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWatermark)).EndInit();
            this.elredorPanelLeftPane.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFeatureImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMainTask2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMainTask1)).EndInit();
            this.elredorActionPanelRelatedTasks.ResumeLayout(false);
            this.elredorActionPanelRelatedTasks.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRelatedTask2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRelatedTask1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion //InitializeComponent

        #region Designer-exposed Properties

        #region ElredorPanel & ElredorActionPanel

        /// <summary>
        /// Specifies the background color of the header of the action panel.
        /// </summary>
        /// <returns></returns>
        [
        Category("Appearance"),
        Description("Specifies the background color of the header of the action panel."),
        DefaultValue(typeof(Color), "239, 239, 239"),
        Weltador.Elredor.ThemeManager.Themeable()
        ]
        public Color ActionPanelHeaderBackColor
        {
            // Reads from the related tasks panel only; the setter keeps all three panels equal, so
            // this value stands for all of them unless a panel is changed directly.
            get
            {
                return elredorActionPanelRelatedTasks.HeaderBackColor;
            }

            // One assignment restyles the related tasks, learn about and statistics panels
            // together.
            set
            {
                elredorActionPanelRelatedTasks.HeaderBackColor = value;
                elredorActionPanelLearnAbout.HeaderBackColor = value;
                elredorActionPanelStatistics.HeaderBackColor = value;
            }
        }

        /// <summary>
        /// Specifies the background color of the body of the action panel.
        /// </summary>
        /// <returns></returns>
        [
        Category("Appearance"),
        Description("Specifies the background color of the body of the action panel."),
        DefaultValue(typeof(Color), "White"),
        Weltador.Elredor.ThemeManager.Themeable()
        ]
        public Color ActionPanelBodyBackColor
        {
            // As with the header color, the related tasks panel is the single source for the value
            // read back.
            get
            {
                return elredorActionPanelRelatedTasks.BackColor;
            }

            set
            {
                elredorActionPanelRelatedTasks.BackColor = value;
                elredorActionPanelLearnAbout.BackColor = value;
                elredorActionPanelStatistics.BackColor = value;
            }
        }

        /// <summary>
        /// Specifies the foreground color of the header of the action panel.
        /// </summary>
        /// <returns></returns>
        [
        Category("Appearance"),
        Description("Specifies the foreground color of the header of the action panel."),
        DefaultValue(typeof(Color), "MidnightBlue"),
        Weltador.Elredor.ThemeManager.Themeable()
        ]
        public Color ActionPanelHeaderForeColor
        {
            // Returns the related tasks panel's header text color as the shared value.
            get
            {
                return elredorActionPanelRelatedTasks.HeaderForeColor;
            }

            set
            {
                elredorActionPanelRelatedTasks.HeaderForeColor = value;
                elredorActionPanelLearnAbout.HeaderForeColor = value;
                elredorActionPanelStatistics.HeaderForeColor = value;
            }
        }

        /// <summary>
        /// Specifies the foreground color of the body of the action panel.
        /// </summary>
        /// <returns></returns>
        [
        Category("Appearance"),
        Description("Specifies the foreground color of the body of the action panel."),
        DefaultValue(typeof(Color), "Black"),
        Weltador.Elredor.ThemeManager.Themeable()
        ]
        public Color ActionPanelBodyForeColor
        {
            // Body text color read from the related tasks panel only.
            get
            {
                return elredorActionPanelRelatedTasks.ForeColor;
            }

            set
            {
                elredorActionPanelRelatedTasks.ForeColor = value;
                elredorActionPanelLearnAbout.ForeColor = value;
                elredorActionPanelStatistics.ForeColor = value;
            }
        }

        /// <summary>
        /// Specifies the font of the header of the action panel.
        /// </summary>
        /// <returns></returns>
        [
        Category("Appearance"),
        Description("Specifies the font of the header of the action panel."),
        DefaultValue(typeof(Font), "Tahoma, 8pt, style=Bold"),
        Weltador.Elredor.ThemeManager.Themeable()
        ]
        public Font ActionPanelHeaderFont
        {
            // Header font read from the related tasks panel; the others are assumed to match.
            get
            {
                return elredorActionPanelRelatedTasks.HeaderFont;
            }

            set
            {
                elredorActionPanelRelatedTasks.HeaderFont = value;
                elredorActionPanelLearnAbout.HeaderFont = value;
                elredorActionPanelStatistics.HeaderFont = value;
            }
        }
        /// <summary>
        /// Specifies the font of the body of the action panel.
        /// </summary>
        /// <returns></returns>
        [
        Category("Appearance"),
        Description("Specifies the font of the body of the action panel."),
        DefaultValue(typeof(Font), "Microsoft Sans Serif, 8pt"),
        Weltador.Elredor.ThemeManager.Themeable()
        ]
        public Font ActionPanelBodyFont
        {
            // Body font taken from the related tasks panel.
            get
            {
                return elredorActionPanelRelatedTasks.Font;
            }

            set
            {
                elredorActionPanelRelatedTasks.Font = value;
                elredorActionPanelLearnAbout.Font = value;
                elredorActionPanelStatistics.Font = value;
            }
        }
        #endregion ElredorPanel & ElredorActionPanel

        #region RichTextBox
        /// <summary>
        /// Specifies the Color of the description
        /// </summary>
        /// <returns></returns>
        [
        Category("Appearance"),
        Description("Specifies the Color of the description"),
        DefaultValue(typeof(Color),"Gray"),
        Weltador.Elredor.ThemeManager.Themeable()
        ]
        public Color DescriptionColor
        {
            // The description is the read-only rich text box, so its ForeColor is the description
            // color.
            get
            {
                return this.richTextBoxStandardText.ForeColor;
            }

            set
            {
                this.richTextBoxStandardText.ForeColor = value;
            }
        }

		/// <summary>
		/// Specifies the font of the Description.
		/// </summary>
		/// <returns></returns>
        [
        Category("Appearance"),
        Description("Specifies the font of the Description."),
		DefaultValue(typeof(Font),"Arial, 10pt"),
        Weltador.Elredor.ThemeManager.Themeable()
        ]
        public Font DescriptionFont
        {
            get
            {
                return this.richTextBoxStandardText.Font;
            }

            set
            {
                this.richTextBoxStandardText.Font = value;
            }
        }
        #endregion RichTextBox
        
        #region ElredorLabel

        /// <summary>
        /// Specifies the Color of the Title
        /// </summary>
        /// <returns></returns>
        [
        Category("Appearance"),
        Description("Specifies the Color of the Title"),
        DefaultValue(typeof(Color), "Gray"),
        Weltador.Elredor.ThemeManager.Themeable()
        ]
        public Color TitleColor
        {
            // The title is the header label, so its ForeColor is the title color.
            get
            {
                return this.elredorLabelHeaderText.ForeColor;
            }

            set
            {
                this.elredorLabelHeaderText.ForeColor = value;
            }
        }

        /// <summary>
        /// Specifies the font of the Title.
        /// </summary>
        /// <returns></returns>
        [
        Category("Appearance"),
        Description("Specifies the font of the Title."),
        DefaultValue(typeof(Font), "Arial, 16pt"),
        Weltador.Elredor.ThemeManager.Themeable()
        ]
        public Font TitleFont
        {
            get
            {
                return this.elredorLabelHeaderText.Font;
            }

            set
            {
                this.elredorLabelHeaderText.Font = value;
            }
        }
        #endregion ElredorLabel

        #region Misc

        /// <summary>
        /// Specifies the background color of the body of the left panel.
        /// </summary>
        /// <returns></returns>
        [
        Category("Appearance"),
        Description("Specifies the background color of the body of the left panel."),
        DefaultValue(typeof (Color), "WhiteSmoke"),
        Weltador.Elredor.ThemeManager.Themeable()
        ]
        public Color LeftPaneBackColor
        {
            // Exposes the otherwise private left pane's background; InitializeComponent starts it
            // at WhiteSmoke, the same as the DefaultValue.
            get
            {
                return elredorPanelLeftPane.BackColor;
            }

            set
            {
                elredorPanelLeftPane.BackColor = value;
            }
        }

        /// <summary>
        /// Specifies the background color.
        /// </summary>
        /// <returns></returns>
        [
        Category("Appearance"),
        Description("Specifies the background color."),
        DefaultValue(typeof(Color),"White"),
        Weltador.Elredor.ThemeManager.Themeable()
        ]
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }

            set
            {
                // Sets the page color first, so the two children below copy the new value.
                base.BackColor = value;

                // The override can run before InitializeComponent has created the children, for
                // example when a base constructor assigns BackColor, because a virtual property
                // call reaches this override; the null checks skip the sync in that case.
                if(this.richTextBoxStandardText != null)
                {
                    this.richTextBoxStandardText.BackColor = base.BackColor;
                }

                if(this.pictureBoxWatermark != null)
                {
                    this.pictureBoxWatermark.BackColor = this.BackColor;
                }
            }
        }

        /// <summary>
        /// Specifies the Foreground color.
        /// </summary>
        /// <returns></returns>
        [
        Category("Appearance"),
        Description("Specifies the Foreground color."),
        DefaultValue(typeof(Color),"Black"),
        Weltador.Elredor.ThemeManager.Themeable()
        ]
        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }

            set
            {
                base.ForeColor = value;
            }
        }

        /// <summary>
        /// Specifies the font of the control.
        /// </summary>
        /// <returns></returns>
        [
        Category("Appearance"),
        Description("Specifies the font of the control."),
        DefaultValue(typeof(Font),"Microsoft Sans Serif, 8pt"),
        Weltador.Elredor.ThemeManager.Themeable()
        ]
        public override Font Font
        {
            get
            {
                return base.Font;
            }

            set
            {
                base.Font = value;
            }
        }
        #endregion Misc

        #endregion //Designer-exposed Properties

        #region ElredorStartPageFeatureBase Properties

        /// <summary>
        /// Read-only and constant: every instance reports NavigationPage whatever its data or
        /// state.
        /// </summary>
        public override ElredorPageViewType ActiveViewMode
        {
            get
            {
                return ElredorPageViewType.NavigationPage;
                
            }
        }

        #endregion //ElredorStartPageFeatureBase Properties

        #region Overrides

        #region SetTheme
        /// <summary>
        /// Base theming runs first, so the values written by SetThemeVariables are the last ones
        /// applied to any property both of them set.
        /// </summary>
        public override void SetTheme()
        {
            base.SetTheme();
            SetThemeVariables();
        }
        #endregion //SetTheme

        #region OnCreateControl
        /// <summary>
        /// Theme values are applied only once the control is created, after base.OnCreateControl
        /// has finished its own setup.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            this.SetTheme();
        }
        #endregion //OnCreateControl
        #endregion //Overrides
        
        #region ElredorStartPageFeatureBase IElredorStartPage Members

        /// <summary>
        /// Constant true; together with ActiveViewMode this marks the page as a start page shown in
        /// navigation view.
        /// </summary>
        public bool IsStartPage {
            get { return true; } }

        #endregion //IElredorStartPage Members

        #region ElredorStartPageFeatureBase Methods

        #region SetThemeVariables
        /// <summary>
        /// Fetches each themeable color and font from ElredorThemeManager under the section
        /// "ElredorStartPageFeatureBase", keyed by property name, and assigns it through the public
        /// properties so the forwarding and syncing logic above runs. The third argument of each
        /// call matches the property's DefaultValue; for example, ActionPanelHeaderBackColor passes
        /// 239, 239, 239 both here and in its attribute.
        /// </summary>
        protected void SetThemeVariables()
        {
            // Skipped in the designer, so design-time views keep the serialized or default values
            // instead of runtime theme values.
            if(!DesignMode)
            {
            	// Batches about fourteen property assignments so layout is not recomputed after
            	// each one.
            	SuspendLayout();
        
                ActionPanelBodyBackColor = ElredorThemeManager.GetColor("ElredorStartPageFeatureBase", "ActionPanelBodyBackColor", Color.White);

                ActionPanelBodyForeColor = ElredorThemeManager.GetColor("ElredorStartPageFeatureBase", "ActionPanelBodyForeColor", Color.Black);

                ActionPanelHeaderBackColor = ElredorThemeManager.GetColor("ElredorStartPageFeatureBase", "ActionPanelHeaderBackColor", Color.FromArgb(239, 239, 239));

                ActionPanelHeaderForeColor = ElredorThemeManager.GetColor("ElredorStartPageFeatureBase", "ActionPanelHeaderForeColor", Color.MidnightBlue);

                // Goes through the BackColor override, so the description box and watermark take
                // the themed page color as well.
                BackColor = ElredorThemeManager.GetColor("ElredorStartPageFeatureBase", "BackColor", Color.White);

                DescriptionColor = ElredorThemeManager.GetColor("ElredorStartPageFeatureBase", "DescriptionColor", Color.Gray);

                ForeColor = ElredorThemeManager.GetColor("ElredorStartPageFeatureBase", "ForeColor", Color.Black);

                LeftPaneBackColor = ElredorThemeManager.GetColor("ElredorStartPageFeatureBase", "LeftPaneBackColor", Color.WhiteSmoke);

                TitleColor = ElredorThemeManager.GetColor("ElredorStartPageFeatureBase", "TitleColor", Color.Gray);

                ActionPanelBodyFont = ElredorThemeManager.GetFont("ElredorStartPageFeatureBase", "ActionPanelBodyFont", new Font("Microsoft Sans Serif", 8.0F));

                ActionPanelHeaderFont = ElredorThemeManager.GetFont("ElredorStartPageFeatureBase", "ActionPanelHeaderFont", new Font("Tahoma", 8.0F, FontStyle.Bold));

                Font = ElredorThemeManager.GetFont("ElredorStartPageFeatureBase", "ActionPanelHeaderFont", new Font("Tahoma", 8.0F));

                TitleFont = ElredorThemeManager.GetFont("ElredorStartPageFeatureBase", "TitleFont", new Font("Arial", 16.0F));

                DescriptionFont = ElredorThemeManager.GetFont("ElredorStartPageFeatureBase", "DescriptionFont", new Font("Arial", 10.0F));
            	
            	// Passing false resumes layout without forcing an immediate layout pass; any
            	// pending layout runs on the next layout request.
            	ResumeLayout(false);
            }
        }
        #endregion //SetThemeVariables

        #endregion ElredorStartPageFeatureBase Methods
    }
}
