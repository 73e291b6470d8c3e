/*
 * Shows a fixed-border dialog with a read-only message, a read-only details box whose area can be
 * collapsed or expanded, and a close button. The first constructor records the full designer
 * height. It then shrinks the form by the height of the details area. The details button's click
 * handler switches between those two heights as it toggles the box's visibility. The
 * three-argument overload chains to that constructor and only changes the icon.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Weltador.Application.ExcelReporter.Properties;

namespace Weltador.Application.ExcelReporter.CommonControls
{
    /// <summary>
    ///     General class used as container for messages.
    /// </summary>
    public class MessageForm : Form
    {
        private readonly int detailsHeight;
        private readonly int formHeight;

        /// <summary>
        ///     Constructor
        /// </summary>
        public MessageForm(string message, string details)
        {
            InitializeComponent();
            // Read before Height is changed below, because this full height is what the click
            // handler restores when the details box becomes visible.
            formHeight = Height;
            // For example, a designer height of 300, a details box of 120 and a bottom padding of
            // 10 give detailsHeight 130, so the form opens 170 high.
            detailsHeight = txtDetails.Height + Padding.Bottom;
            Height = formHeight - detailsHeight;
            txtMessage.Text = message;
            txtDetails.Text = details;
        }

        /// <summary>
        ///     Constructor with option to add pb image.
        /// </summary>
        public MessageForm(string message, string details, bool isWarning) : this(message, details)
        {
            // Runs after the chained constructor, so it replaces the ErrorCircle image set in
            // InitializeComponent; passing false sets that same image again.
            if (isWarning)
                picBoxIcon.Image = Resources.Big_Warning;
            else
                picBoxIcon.Image = Resources.ErrorCircle;
        }

        /// <summary>
        ///     Shows/hides the details part
        /// </summary>
        private void btnDetails_Click(object sender, EventArgs e)
        {
            // Layout is suspended so the visibility, arrow image and height changes are laid out
            // together by ResumeLayout(true).
            SuspendLayout();
            txtDetails.Visible = !txtDetails.Visible;
            btnDetails.Image = txtDetails.Visible ? Resources.UpArrow : Resources.DownArrow;
            Height = txtDetails.Visible ? formHeight : formHeight - detailsHeight;
            ResumeLayout(true);
        }

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MessageForm));
            picBoxIcon = new PictureBox();
            txtDetails = new TextBox();
            btnDetails = new Button();
            btnClose = new Button();
            txtMessage = new TextBox();
            ((ISupportInitialize)picBoxIcon).BeginInit();
            SuspendLayout();
            // picBoxIcon
            picBoxIcon.Image = Resources.ErrorCircle;
            resources.ApplyResources(picBoxIcon, "picBoxIcon");
            picBoxIcon.Name = "picBoxIcon";
            picBoxIcon.TabStop = false;
            // txtDetails
            resources.ApplyResources(txtDetails, "txtDetails");
            txtDetails.Name = "txtDetails";
            txtDetails.ReadOnly = true;
            // btnDetails
            btnDetails.Image = Resources.DownArrow;
            resources.ApplyResources(btnDetails, "btnDetails");
            btnDetails.Name = "btnDetails";
            btnDetails.UseVisualStyleBackColor = true;
            btnDetails.Click += btnDetails_Click;
            // btnClose
            btnClose.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(btnClose, "btnClose");
            btnClose.Name = "btnClose";
            btnClose.UseVisualStyleBackColor = true;
            // txtMessage
            txtMessage.BorderStyle = BorderStyle.None;
            resources.ApplyResources(txtMessage, "txtMessage");
            txtMessage.Name = "txtMessage";
            txtMessage.ReadOnly = true;
            // MessageForm
            AcceptButton = btnClose;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnClose;
            Controls.Add(txtMessage);
            Controls.Add(btnClose);
            Controls.Add(btnDetails);
            Controls.Add(txtDetails);
            Controls.Add(picBoxIcon);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "MessageForm";
            ((ISupportInitialize)picBoxIcon).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private IContainer components;
        private PictureBox picBoxIcon;
        private TextBox txtDetails;
        private Button btnDetails;
        private Button btnClose;
        private TextBox txtMessage;
    }
}
