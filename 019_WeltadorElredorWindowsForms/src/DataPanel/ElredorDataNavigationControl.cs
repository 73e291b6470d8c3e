/*
 * Builds a strip of four link labels and a position label for stepping through the records of an
 * owning data panel. Clicks on all four links go to one handler, which picks the owner's move
 * method from the clicked label's Name. SetRecordNumberText and EnableNavigation read Count and
 * Position from a list they are passed and keep no reference to it, so they must be called again
 * whenever the position or count changes. A null list is treated as empty.
 */
using System;
using System.Windows.Forms;

using Weltador.Elredor.Data;

namespace Weltador.Elredor.Windows.Forms.DataPanel
{
    // Contains functionality that enables navigation from one record to another within a ElredorBindingContainer.
    internal class ElredorDataNavigationControl : ElredorPanel
    {
        /// <summary>
        /// Panel whose MoveFirst, MoveLast, MoveNext or MovePrevious runs when a link is clicked;
        /// set once in the constructor.
        /// </summary>
        private ElredorDataPanel owner;
        private Label recordNumber;
        private ElredorLinkLabel navigateFirst;
        private ElredorLinkLabel navigateLast;
        private ElredorLinkLabel navigateNext;
        private ElredorLinkLabel navigatePrevious;

        #region Displayed Contols

        internal Control MoveFirst
        {
            get { return navigateFirst; }
        }

        internal Control MoveLast
        {
            get { return navigateLast; }
        }

        internal Control MoveNext
        {
            get { return navigateNext; }
        }

        internal Control MovePrevious
        {
            get { return navigatePrevious; }
        }

        internal Control RecordNumber
        {
            get { return recordNumber; }
        }

        #endregion

        #region Initialization

        private void WireNavigation()
        {
            // All four links share one handler, which tells them apart only by Name.
            navigateFirst.LinkClicked += new LinkLabelLinkClickedEventHandler(Navigation_Click);
            navigateLast.LinkClicked += new LinkLabelLinkClickedEventHandler(Navigation_Click);
            navigateNext.LinkClicked += new LinkLabelLinkClickedEventHandler(Navigation_Click);
            navigatePrevious.LinkClicked += new LinkLabelLinkClickedEventHandler(Navigation_Click);
        }

        #endregion

        #region Control State

        // Displays the current record position and the number of records.
        internal virtual void SetRecordNumberText(ElredorBindingListBase list)
        {
            // Determine the values to display.
            int count = 0;
            int position = -1;
            if (list != null)
            {
                count = list.Count;
                position = list.Position;
            }
            // Example: Count 5 and Position 2 show "3 of 5"; an empty list, a null list or a
            // negative position shows "None".
            if (count < 1 || position < 0)
            {
                recordNumber.Text = "None";
            }
            else
            {
                recordNumber.Text = string.Format("{0} of {1}", position + 1, count);
            }
        }

        // Enables or disables the record navigation buttons based on the current position and the number of records.
        internal void EnableNavigation(ElredorBindingListBase list)
        {
            // Determine the values to compare.
            int count = 0;
            // With a null list, position stays -1 and count stays 0, so -1 > 0 and -1 < -1 are
            // both false and all four links are disabled.
            int position = -1;
            if (list != null)
            {
                count = list.Count;
                position = list.Position;
            }
            // Perform the comparsions.
            navigateFirst.Enabled = position > 0;
            navigatePrevious.Enabled = position > 0;
            // Next and Last need a record after the current one: at position 0 of 3 they are
            // enabled (0 < 2), and at position 2 of 3 they are disabled (2 < 2 is false).
            navigateNext.Enabled = position < count - 1;
            navigateLast.Enabled = position < count - 1;
        }

        #endregion

        #region Event Handling

        // Handles navigation button link click events.
        private void Navigation_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ElredorLinkLabel label = sender as ElredorLinkLabel;
            if (label != null)
            {
                // The cases must match the Name strings set in InitializeComponent; a label with
                // any other name, or a sender of another type, is ignored.
                switch (label.Name)
                {
                    case "navigateFirst":
                        owner.MoveFirst();
                        break;
                    case "navigateLast":
                        owner.MoveLast();
                        break;
                    case "navigateNext":
                        owner.MoveNext();
                        break;
                    case "navigatePrevious":
                        owner.MovePrevious();
                        break;
                }
            }
        }

        #endregion

        #region Helpers

        // Recomputes the layout of the control.
        protected override void OnResize(EventArgs e)
        {
            if (IsHandleCreated)
            {
                // BeginInvoke needs a window handle, so layout is queued only once one exists;
                // before that it runs inline.
                BeginInvoke(new MethodInvoker(ComputeLayout));
            }
            else
            {
                ComputeLayout();
            }
            base.OnResize(e);
        }

        // Responds to the visiblity of a contained child control being changed.
        internal void ControlVisibilityChanged()
        {
            ComputeLayout();
        }

        // Recomputes the layout of the control.
        internal void ComputeLayout()
        {
            // The finally block makes layout resume even if positioning throws.
            SuspendLayout();
            try
            {
            }
            finally
            {
                ResumeLayout();
            }
        }

        #endregion

        #region Constructors

        #region CT 1

        /// <summary>
        /// Creates the five children at fixed positions in a 256x24 strip, with all links disabled
        /// until EnableNavigation runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.recordNumber = new Label();
            this.navigateFirst = new ElredorLinkLabel();
            this.navigatePrevious = new ElredorLinkLabel();
            this.navigateNext = new ElredorLinkLabel();
            this.navigateLast = new ElredorLinkLabel();
            this.SuspendLayout();
            // 
            // recordNumber
            // 
            this.recordNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.recordNumber.AutoSize = true;
            this.recordNumber.Location = new System.Drawing.Point(75, 8);
            this.recordNumber.Name = "recordNumber";
            this.recordNumber.Size = new System.Drawing.Size(64, 16);
            this.recordNumber.TabIndex = 99;
            this.recordNumber.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // navigateFirst
            // 
            this.navigateFirst.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.navigateFirst.AutoSize = true;
            this.navigateFirst.Enabled = false;
            this.navigateFirst.LinkClickBehaviour = ElredorLinkLabelClickBehaviour.RaiseLinkLabelClicked;
            this.navigateFirst.Location = new System.Drawing.Point(20, 8);
            this.navigateFirst.Name = "navigateFirst";
            this.navigateFirst.Size = new System.Drawing.Size(17, 16);
            this.navigateFirst.TabIndex = 1;
            this.navigateFirst.TabStop = true;
            this.navigateFirst.Text = "<<";
            this.navigateFirst.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.navigateFirst.Url = "<<";
            // 
            // navigatePrevious
            // 
            this.navigatePrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.navigatePrevious.AutoSize = true;
            this.navigatePrevious.Enabled = false;
            this.navigatePrevious.LinkClickBehaviour = ElredorLinkLabelClickBehaviour.RaiseLinkLabelClicked;
            this.navigatePrevious.Location = new System.Drawing.Point(52, 8);
            this.navigatePrevious.Name = "navigatePrevious";
            this.navigatePrevious.Size = new System.Drawing.Size(11, 16);
            this.navigatePrevious.TabIndex = 2;
            this.navigatePrevious.TabStop = true;
            this.navigatePrevious.Text = "<";
            this.navigatePrevious.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.navigatePrevious.Url = "<";
            // 
            // navigateNext
            // 
            this.navigateNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.navigateNext.AutoSize = true;
            this.navigateNext.Enabled = false;
            this.navigateNext.LinkClickBehaviour = ElredorLinkLabelClickBehaviour.RaiseLinkLabelClicked;
            this.navigateNext.Location = new System.Drawing.Point(193, 8);
            this.navigateNext.Name = "navigateNext";
            this.navigateNext.Size = new System.Drawing.Size(11, 16);
            this.navigateNext.TabIndex = 3;
            this.navigateNext.TabStop = true;
            this.navigateNext.Text = ">";
            this.navigateNext.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.navigateNext.Url = ">";
            // 
            // navigateLast
            // 
            this.navigateLast.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.navigateLast.AutoSize = true;
            this.navigateLast.Enabled = false;
            this.navigateLast.LinkClickBehaviour = ElredorLinkLabelClickBehaviour.RaiseLinkLabelClicked;
            this.navigateLast.Location = new System.Drawing.Point(219, 8);
            this.navigateLast.Name = "navigateLast";
            this.navigateLast.Size = new System.Drawing.Size(17, 16);
            this.navigateLast.TabIndex = 4;
            this.navigateLast.TabStop = true;
            this.navigateLast.Text = ">>";
            this.navigateLast.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.navigateLast.Url = ">>";
            // 
            // ElredorDataNavigationControl
            // 
            this.Controls.Add(this.navigateFirst);
            this.Controls.Add(this.navigatePrevious);
            this.Controls.Add(this.recordNumber);
            this.Controls.Add(this.navigateNext);
            this.Controls.Add(this.navigateLast);
            this.Location = new System.Drawing.Point(0, 146);
            this.Name = "ElredorDataNavigationControl";
            this.Size = new System.Drawing.Size(256, 24);
            this.ResumeLayout(false);

        }

        // Initializes an instance for the specified owning data panel.
        public ElredorDataNavigationControl(ElredorDataPanel owner)
        {
            this.owner = owner;
            // The owner is stored before the children exist, so any later click always has a panel
            // to call.
            InitializeComponent();
            ComputeLayout();
            WireNavigation();
        }

        #endregion

        #endregion
    }
}
