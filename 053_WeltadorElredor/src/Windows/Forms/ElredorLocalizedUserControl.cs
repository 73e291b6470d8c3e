using System.Windows.Forms;
using Weltador.Elredor.Core;

namespace Weltador.Elredor.Windows.Forms
{
    /// <summary>
    /// Extends System.Windows.Forms.UserControl, which is a container control capable of hosting other controls.
    /// All Weltador Application Framework controls begin with the prefix Elredor to indicate that 
    /// they are enabled for localization.
    /// </summary>    
    public class ElredorLocalizedUserControl : UserControl
    {
        /// <summary>
        /// Creates a new instance of ElredorLocalizedUserControl
        /// </summary>
        public ElredorLocalizedUserControl()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the direction applies to the control after the
            // designer settings are in place.
            ElredorRightToLeftUtilities.ApplyDirection(this);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ElredorLocalizedUserControl
            // 
            this.Name = "ElredorLocalizedUserControl";
            this.Size = new System.Drawing.Size(153, 156);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// This is overriden for ensuring RTL(Right-To-Left) flow direction of the form.
        /// (Called when handle is being created)
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                // The extra styles are added only for right-to-left, because CreateParams is read
                // when the window handle is created.
                return this.RightToLeft == RightToLeft.Yes ? ElredorRightToLeftUtilities.AppendStyles(base.CreateParams) : base.CreateParams;
            }
        }
    }
}
