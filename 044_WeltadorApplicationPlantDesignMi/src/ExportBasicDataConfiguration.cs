/*
 * Shows a single check box that chooses whether the export job's Characteristics OPTION property
 * holds "Standard" or "All". The host sets JobDriver and Translator first, then calls
 * InitializeBasicData or ConfigureBasicDataNode to load the stored option into the check box. The
 * save flag decides whether a check change is written back to the job. When the user toggles the
 * box, the handler writes the option through the job driver. Checking it raises CheckChildren and
 * then DisableChildren("Standard"); unchecking it raises only DisableChildren("All"). Help
 * requests are passed to the hidden help link label.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Weltador.Application.PlantDesign.Driver;
using Weltador.Application.PlantDesign.XmlLocalization;

namespace Weltador.Application.PlantDesign.Migration
{
	public class ExportBasicDataConfiguration : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components;
		private System.Windows.Forms.CheckBox chkCondition;
		private JobDriver jobDriver;
		private LocalizeEngine translator;
		private Weltador.Application.PlantDesign.CommonControls.Help.HelpLinkLabel helpLinkLabel1;
		private System.Windows.Forms.Label lblInvisible;
        /// <summary>
        /// Backing delegate for DisableChildren, invoked from chkCondition_CheckStateChanged with
        /// "Standard" or "All".
        /// </summary>
        private BasicDataOptionHandler basicDataOptionHandler;
        /// <summary>
        /// Backing delegate for CheckChildren, invoked only when the box becomes checked.
        /// </summary>
        private EventHandler checkStateChangedHandler;

        public event BasicDataOptionHandler DisableChildren
        {
            // Adds a handler without a lock. It reads the current delegate and builds the combined
            // one, and swaps only if the field still holds what was read. Otherwise it retries
            // from the value CompareExchange returned, so a concurrent add or remove is not lost.
            add
            {
                BasicDataOptionHandler prevHandler;
                BasicDataOptionHandler newHandler = basicDataOptionHandler;
                
                do
                {
                    prevHandler = newHandler;
                    BasicDataOptionHandler combinedHandler = (BasicDataOptionHandler)Delegate.Combine(prevHandler, value);
                    newHandler = System.Threading.Interlocked.CompareExchange(ref basicDataOptionHandler, combinedHandler, prevHandler);
                }
                while (!Object.ReferenceEquals(newHandler, prevHandler));
            }

            // Same compare-exchange retry loop as add, but builds the delegate with the handler
            // removed.
            remove
            {
                BasicDataOptionHandler prevHandler;
                BasicDataOptionHandler newHandler = basicDataOptionHandler;
                
                do
                {
                    prevHandler = newHandler;
                    BasicDataOptionHandler removedHandler = (BasicDataOptionHandler)Delegate.Remove(prevHandler, value);
                    newHandler = System.Threading.Interlocked.CompareExchange(ref basicDataOptionHandler, removedHandler, prevHandler);
                }
                while (!Object.ReferenceEquals(newHandler, prevHandler));
            }
        }

        public event EventHandler CheckChildren
        {
            // Same lock-free compare-exchange pattern as DisableChildren, applied to
            // checkStateChangedHandler.
            add
            {
                EventHandler prevHandler;
                EventHandler newHandler = checkStateChangedHandler;
                
                do
                {
                    prevHandler = newHandler;
                    EventHandler combinedHandler = (EventHandler)Delegate.Combine(prevHandler, value);
                    newHandler = System.Threading.Interlocked.CompareExchange(ref checkStateChangedHandler, combinedHandler, prevHandler);
                }
                while (!Object.ReferenceEquals(newHandler, prevHandler));
            }

            remove
            {
                EventHandler prevHandler;
                EventHandler newHandler = checkStateChangedHandler;
                
                do
                {
                    prevHandler = newHandler;
                    EventHandler removedHandler = (EventHandler)Delegate.Remove(prevHandler, value);
                    newHandler = System.Threading.Interlocked.CompareExchange(ref checkStateChangedHandler, removedHandler, prevHandler);
                }
                while (!Object.ReferenceEquals(newHandler, prevHandler));
            }
        }

        public delegate void BasicDataOptionHandler(object sender, BasicDataOptionEventArgs e);
        
        /// <summary>
        /// While false, check changes are neither written to the job nor announced through the
        /// events. It starts false, so toggles before InitializeBasicData are ignored.
        /// </summary>
        bool save;
		public ExportBasicDataConfiguration()
		{
			InitializeComponent();

			helpLinkLabel1.Portlet = "BasicData";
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.chkCondition = new System.Windows.Forms.CheckBox();
            this.helpLinkLabel1 = new Weltador.Application.PlantDesign.CommonControls.Help.HelpLinkLabel();
            this.lblInvisible = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // chkCondition
            // 
            this.chkCondition.Location = new System.Drawing.Point(8, 8);
            this.chkCondition.Name = "chkCondition";
            this.chkCondition.Size = new System.Drawing.Size(416, 32);
            this.chkCondition.TabIndex = 2;
            this.chkCondition.Text = "Export only Characteristics Basic Data used in the current standard";
            this.chkCondition.CheckStateChanged += new System.EventHandler(this.chkCondition_CheckStateChanged);
            // 
            // helpLinkLabel1
            // 
            this.helpLinkLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpLinkLabel1.Location = new System.Drawing.Point(376, 24);
            this.helpLinkLabel1.Name = "helpLinkLabel1";
            this.helpLinkLabel1.Size = new System.Drawing.Size(8, 16);
            this.helpLinkLabel1.TabIndex = 3;
            this.helpLinkLabel1.Visible = false;
            // 
            // lblInvisible
            // 
            this.lblInvisible.Location = new System.Drawing.Point(368, 24);
            this.lblInvisible.Name = "lblInvisible";
            this.lblInvisible.Size = new System.Drawing.Size(8, 16);
            this.lblInvisible.TabIndex = 4;
            // 
            // ExportBasicDataConfiguration
            // 
            this.Controls.Add(this.lblInvisible);
            this.Controls.Add(this.helpLinkLabel1);
            this.Controls.Add(this.chkCondition);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ExportBasicDataConfiguration";
            this.Size = new System.Drawing.Size(424, 216);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ExportBasicDataConfiguration_HelpRequested);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// Job driver which is used to communicate with db
		/// </summary>
		public JobDriver JobDriver
		{
			// Must be set before any load method or check change, since those dereference
			// jobDriver. The setter also reads value.URL_HELP_BASE, so value cannot be null.
			set
			{
				this.jobDriver = value;

				this.helpLinkLabel1.BaseURL = this.jobDriver.URL_HELP_BASE;
			}
			get
			{
				return jobDriver;
			}
		}

		/// <summary>
		/// LocalizeEngine object to load text
		/// </summary>
		public LocalizeEngine Translator
		{
			set
			{
				this.translator = value;
				// Applies localized texts to this control under the key
				// "ExportBasicDataConfiguration".
				this.translator.TranslateForm("ExportBasicDataConfiguration", this);

				this.helpLinkLabel1.Translator = this.translator;
			}
			get
			{
				return translator;
			}
		}

		#region change event handlers
		private void chkCondition_CheckStateChanged(object sender, EventArgs e)
		{
            // Skipped while a load method is setting the box, so loading does not write back or
            // notify listeners.
            if (save)
            {
                if (chkCondition.Checked)
                {
                    jobDriver.SetJobPropertyValue("EXPORT", "Characteristics", "OPTION", "Standard");
                    // On checking, CheckChildren is raised before DisableChildren.
                    if (checkStateChangedHandler != null)
                    {
                        checkStateChangedHandler(this, new EventArgs());
                    }
                    if (basicDataOptionHandler != null)
                    {
                        basicDataOptionHandler(this, new BasicDataOptionEventArgs("Standard"));
                    }
                }
                else
                {
                    // Unchecking writes "All" and raises only DisableChildren; CheckChildren is
                    // not raised.
                    jobDriver.SetJobPropertyValue("EXPORT", "Characteristics", "OPTION", "All");
                    if (basicDataOptionHandler != null)
                    {
                        basicDataOptionHandler(this, new BasicDataOptionEventArgs("All"));
                    }
                }
            }
        }
		#endregion

        /// <summary>
        /// Initializes retrieved values.
        /// </summary>
        /// <param name="editable">Is attribute editable</param>
        /// <param name="enableStandard">EXPORT standard is specified</param>
        public void InitializeBasicData(bool editable, bool enableStandard)
        {
            // Suppresses write-back and events while the stored option is copied into the check
            // box.
            save = false;

            if(editable)
            {
                string option = jobDriver.GetJobPropertyValue("EXPORT","Characteristics","OPTION");
                if (option.Equals("Standard"))
                {
                    chkCondition.Checked = true;
                }
                else if(option.Equals(""))
                {
                    // An empty stored option counts as unset: the box is cleared and "All" is
                    // written explicitly, so the job ends up with a value. Any other value except
                    // "Standard" also leaves the box unchecked.
                    chkCondition.Checked = false;
                    jobDriver.SetJobPropertyValue("EXPORT","Characteristics","OPTION","All");
                }
                else
                {
                    chkCondition.Checked = false;
                }

                // enableStandard only matters when editable. A non-editable call always disables
                // the box and leaves its checked state as it was.
                if(enableStandard)
                {
                    chkCondition.Enabled = true;
                }
                else
                {
                    chkCondition.Enabled = false;
                }
            }
            else
            {
                chkCondition.Enabled = false;
            }

            save = true;
        }

        /// <summary>
        /// Clear the ui values.
        /// </summary>
        public void ClearData()
        {
            // Runs with whatever save holds. If save is true and the box was checked, this writes
            // "All" and raises DisableChildren("All").
            chkCondition.Checked = false;
        }

        /// <summary>
        /// Configure BasicData Node
        /// </summary>
        /// <param name="enableStandard">EXPORT standard is specified</param>
        public void ConfigureBasicDataNode(bool enableStandard)
        {
            // Unlike InitializeBasicData, this does not clear save first. Changing Checked here
            // therefore writes through and raises the events whenever save is true and the state
            // really changes.
            if (enableStandard)
            {
                chkCondition.Enabled = true;
            }
            else
            {
                chkCondition.Enabled = false;
            }

            string option = jobDriver.GetJobPropertyValue("EXPORT", "Characteristics", "OPTION");
            if (option.Equals("Standard"))
            {
                chkCondition.Checked = true;
            }
            else if (option.Equals(""))
            {
                chkCondition.Checked = false;
                jobDriver.SetJobPropertyValue("EXPORT", "Characteristics", "OPTION", "All");
            }
            else
            {
                // For any value other than "Standard" or empty, the box is first checked silently
                // and then unchecked with save on. That forces a real state change, so "All" is
                // written and DisableChildren("All") is raised even if the box was already
                // unchecked.
                this.save = false;
                chkCondition.Checked = true;
                this.save = true;
                chkCondition.Checked = false;
            }
        }

        private void ExportBasicDataConfiguration_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Marks the request handled so the help request is not passed on for further handling.
            helpLinkLabel1.LoadHelpPage(this);
            hlpevent.Handled = true;
        }
    }

    /// <summary>
    /// Event data for DisableChildren, carrying the option string the check box selected
    /// ("Standard" or "All").
    /// </summary>
    public class BasicDataOptionEventArgs
    {
        private string selectedRb;

        public BasicDataOptionEventArgs(string rb)
        {
            selectedRb = rb;
        }

        public string SelectedRb
        {
            get { return selectedRb; }
        }
    }
}
